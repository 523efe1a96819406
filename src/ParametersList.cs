/*
 * Converts an array of pointers to native VARIANTs into managed objects and can also record each
 * object's runtime type. Create first clears any earlier result. It then sizes the arrays and
 * fills them through _ProcessNativeParametersList. If any element fails, both arrays are dropped,
 * so Parameters and Types read null. Clear and Dispose only drop references and free no native
 * memory.
 */
using System;
using System.Runtime.InteropServices;


namespace PPT2VideoUI
{
    partial class ParametersList : IDisposable
    {
        private Type[] _typeList;				
        private object[] _parametersList;

        public ParametersList()
        {
            _typeList = null;
            _parametersList = null;
        }

        private void Release()
        {
            Clear();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Create(UInt32 nativeParamsCount, NativeValue** nativeParams, [MarshalAs(UnmanagedType.U1)]bool createTypeList)
        {
            bool returnValue;

            returnValue = false;

            Clear();

            if (nativeParamsCount == 0)
            {
                // With a count of zero, Types becomes an empty array while Parameters stays null.
                _typeList = Type.EmptyTypes;
                return true;
            }
            else if (nativeParams == null)
            {
                // A null pointer array with a nonzero count fails with both properties left null.
                return false;
            }

            //Create parameter types list
            if (createTypeList == true)
            {
                // When createTypeList is false, _typeList stays null and the conversion loop skips
                // recording types.
                _typeList = new Type[(int)nativeParamsCount];
            }

            //Convert parameters from native to managed
            _parametersList = new object[(int)nativeParamsCount];

            returnValue = _ProcessNativeParametersList(nativeParamsCount, nativeParams);
            if (returnValue == false)
            {
                // Drops partial results: if the third of five pointers is null, the two objects
                // already converted are discarded and Create returns false.
                Clear();
                return false;
            }

            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool _ProcessNativeParametersList(UInt32 nativeParamsCount, NativeValue** nativeParams)
        {
            for (int i = 0; i < (int)nativeParamsCount; i++)
            {
                if (nativeParams[i] == null)
                {
                    return false;
                }

                // Each element is a native VARIANT.
                object parameter;
                try
                {
                    // GetObjectForNativeVariant throws for variant types it cannot convert; the
                    // catch turns that into a false result.
                    parameter = Marshal.GetObjectForNativeVariant((IntPtr)nativeParams[i]);
                }
                catch (Exception)
                {
                    return false;
                }

                _parametersList[i] = parameter;
                if (_typeList != null)
                {
                    // A variant that converts to null leaves a null entry in the type list, so
                    // Types can hold nulls.
                    _typeList[i] = (parameter == null) ? null : parameter.GetType();
                }
            }

            return true;
        }

        public Type[] Types
        {
            get { return _typeList; }            
        }

        public object[] Parameters
        {
            get { return _parametersList; }            
        }

        public void Clear()
        {
            if (_typeList != null)
            {
                _typeList = null;
            }

            if (_parametersList != null)
            {
                _parametersList = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)  // if true, I explicitly called Dispose()
            {
                Clear();
            }
        }

        public void Dispose()
        {            
            Dispose(true);                
            GC.SuppressFinalize(this);
        }
    }
}
