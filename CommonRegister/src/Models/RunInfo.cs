/*
 * Carries the outcome of a run: a result code, an arbitrary payload object, and done and total
 * counts from which Percent is derived on each read.
 */
namespace CommonRegister.Models
{
    class RunInfo
    {
        int _Code;
        int _SucceedOrDoneCount;
        int _TotalCount;
        object _Obj;
        /// <summary>
        /// The parameterless constructor leaves Code and both counts at 0 and Obj at null.
        /// </summary>
        public RunInfo() { }
        /// <summary>
        /// Every parameter is optional, so new RunInfo(5) sets only Code and leaves the others at
        /// their defaults. The arguments go through the property setters, which simply store them.
        /// </summary>
        public RunInfo(
            int code = 0,
            object obj = null,
            int succeedOrDoneCount = 0,
            int totalcount = 0)
        {
           
            Code = code;
            Obj = obj;
            SucceedOrDoneCount = succeedOrDoneCount;
            TotalCount = totalcount;
        }
        public int Code
        {
            get
            {
                return _Code;
            }

            set
            {
                _Code = value;
            }
        }
        public int SucceedOrDoneCount
        {
            get
            {
                return _SucceedOrDoneCount;
            }

            set
            {
                _SucceedOrDoneCount = value;
            }
        }
        public int TotalCount
        {
            get
            {
                return _TotalCount;
            }

            set
            {
                _TotalCount = value;
            }
        }
        public object Obj
        {
            get
            {
                return _Obj;
            }

            set
            {
                _Obj = value;
            }
        }
        public double Percent
        {
            get
            {
                // This is computed in floating point as done divided by total times 100. For
                // example, 3 of 12 gives 25. A TotalCount of 0 does not throw: 0 of 0 yields NaN,
                // and any other count yields infinity.
                return (double)this.SucceedOrDoneCount / (double)this.TotalCount * 100;
            }

        }
    }
}
