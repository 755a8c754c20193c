/*
 * Event argument that carries an input value of type T1 and lets a handler hand back a result of
 * type T2 through ReturnObj.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommonRegister.Models
{
    internal class VMArg<T1, T2> : EventArgs
    {
        private readonly T1 _paraObj;
        /// <summary>
        /// Stays default(T2) until a handler assigns it.
        /// </summary>
        private T2 _returnObj;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VMArg(T1 para)
        {
            this._paraObj = para;
        }

        public T1 ParaObj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _paraObj;
        }

        public T2 ReturnObj
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _returnObj;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _returnObj = value;
        }
    }
}
