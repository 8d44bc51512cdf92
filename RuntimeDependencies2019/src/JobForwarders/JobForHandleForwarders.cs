/*
 * Public generic entry points for Unity IJobFor work. Each method passes its arguments unchanged
 * to the matching method of JobScheduler and returns its result. JobScheduler has no access
 * modifier, so it is internal, and these public methods let code in other assemblies reach it.
 */
using UnityEngine;

namespace JobForwarders
{
    static public class JobForHandleForwarders
    {
        /// <summary>
        /// T1 appears only in the constraints and not in any parameter, so C# cannot infer it, and
        /// callers must give both type arguments.
        /// </summary>
        public static void Run<T0, T1>(ref T0 job, int arrayLength) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            NorlaNix.HotReload.JobScheduling.JobScheduler.RunJobFor<T0, T1>(ref job, arrayLength);
        }
        public static Unity.Jobs.JobHandle Schedule<T0, T1>(ref T0 job, int arrayLength, Unity.Jobs.JobHandle dependency) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            return NorlaNix.HotReload.JobScheduling.JobScheduler.ScheduleJobFor<T0, T1>(ref job, arrayLength, dependency);
        }
        public static Unity.Jobs.JobHandle ScheduleParallel<T0, T1>(ref T0 job, int arrayLength, int innerloopBatchCount, Unity.Jobs.JobHandle dependency) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            return NorlaNix.HotReload.JobScheduling.JobScheduler.ScheduleJobForParallel<T0, T1>(ref job, arrayLength, innerloopBatchCount, dependency);
        }
    }
}
