/*
 * Represents a daily job. By default Next is today's date plus ExecutionTime, moved to tomorrow
 * once Last has reached that moment, and IsReady turns true when the clock passes it. Execute runs
 * the delegate, and only a true result moves Last to now. A false result or an exception leaves
 * Last unchanged, so IsReady stays true and the task is due again at the next check.
 */
using System;
using System.ComponentModel;

namespace TORLAFEN
{
    ///<summary>Class allows client defined task be executed at given time. Points to remembe
    ///1. Diffferent tasks may have same time;
    ///2. Current time may be later than...</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ScheduledTask : IComparable<ScheduledTask>
    {
        const long MAX_VALUE = 0xFFFFFFFEL;
        ///<summary>Name of scheduled time.</summary>
        public readonly String Name;
        public readonly TimeSpan ExecutionTime;
        readonly MyFunc<bool> Action;
        /// <summary>
        /// Because Last starts at construction time, a task built after its time of day first runs
        /// tomorrow: with ExecutionTime 09:00 and Last 10:15 today, Next is 09:00 tomorrow.
        /// </summary>
        public DateTime Last = DateTime.Now;
        
        public virtual DateTime Next
        {
            get
            {
                var td = DateTime.Today;
                var next = td.Add(ExecutionTime);
                if (next <= Last) next = next.AddDays(1);
                return next;
            }
        }
        public ScheduledTask(String Name, TimeSpan ExecutionTime, MyFunc<bool> Action)
        {
            this.Name = Name;
            this.ExecutionTime = ExecutionTime;
            this.Action = Action;
        }
        public void Execute()
        {
            Log.WriteLine(Severity.Inf, "Scheduled task: {0}", Name);
            try
            {
                if (Action())
                {
                    Last = DateTime.Now;
                    Log.WriteLine(Severity.Inf, "Scheduled task {0} executed. Next execution is {1}", Name, Next);
                }
                else
                {
                    Log.WriteLine(Severity.Inf, "Scheduled task declined: {0}", Name);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLine(Severity.Inf, "Scheduled task {0} failed: {1}", Name, ex);
            }
        }
        public bool IsReady
        {
            get { return DateTime.Now >= Next; }
        }
        public bool IsValid
        {
            get 
            {
                if (Next == DateTime.MaxValue) return false;
                // Accepts only delays below 4,294,967,294 ms, about 49.7 days; a time already past
                // gives a negative value and passes.
                var t = (long)(Next - DateTime.Now).TotalMilliseconds;
                return t < MAX_VALUE;

            }
        }
        public override string ToString()
        {
            return String.Format("{0} at {1}", Name, Next);
        }
        #region IComparable<ScheduledTask> Members
        /// <summary>
        /// Ordering depends on the current date, since Next is recomputed on every call.
        /// </summary>
        public int CompareTo(ScheduledTask other)
        {
            return Next.CompareTo(other.Next);
        }
        #endregion
    }
}
