/*
 * Holds running statistics for float samples: callers set Sum, Count, Max and Min, and GetAverage
 * derives the mean.
 */
namespace Seed
{
    class RecordData
    {
        //总和
        float sum;
        //数量
        int count;
        /// <summary>
        /// Any finite sample is greater than this starting value.
        /// </summary>
        float max = float.NegativeInfinity;
        float min = float.PositiveInfinity;
        public RecordData()
        {
        }
        public float Max
        {
            get { return max; }
            set { max = value; }
        }
        public float Min
        {
            get { return min; }
            set { min = value; }
        }
        public float Sum
        {
            get { return sum; }
            set { sum = value; }
        }

        public int Count
        {
            get { return count; }
            set { count = value; }
        }
        public float GetAverage()
        {
            // Avoids division by zero: with no samples it returns 0; sum 9, count 3 gives 3.
            if (Count > 0)
            {
                return sum / count;
            }
            return 0;
        }
    }
}
