/*
 * Runs or schedules Unity jobs for the public forwarders. Each method takes the caller's job by
 * reference as T0, passes it through Unsafe.As<T0, T1>, and hands the result to Unity's extension
 * method called with T1. Both type parameters carry the same job interface because Unity's
 * extension methods require it of the type they are called with. No state is kept; every method is
 * a single call.
 */
using UnityEngine;

using System.Runtime.CompilerServices;
namespace NorlaNix.HotReload.JobScheduling
{
    static class JobScheduler
    {
        /// <summary>
        /// Runs the job at once on the calling thread over indices 0 to arrayLength - 1; no
        /// JobHandle is returned because the work is done when the call returns.
        /// </summary>
        public static void RunJobFor<T0, T1>(ref T0 job, int arrayLength) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            Unity.Jobs.IJobForExtensions.Run<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), arrayLength);
        }
        public static Unity.Jobs.JobHandle ScheduleJobFor<T0, T1>(ref T0 job, int arrayLength, Unity.Jobs.JobHandle dependency) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            return Unity.Jobs.IJobForExtensions.Schedule<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), arrayLength, dependency);
        }
        /// <summary>
        /// Splits the indices across worker threads in ranges of up to innerloopBatchCount. For
        /// example, arrayLength 1000 with a count of 64 gives 16 ranges: fifteen of 64 and one of
        /// 40.
        /// </summary>
        public static Unity.Jobs.JobHandle ScheduleJobForParallel<T0, T1>(ref T0 job, int arrayLength, int innerloopBatchCount, Unity.Jobs.JobHandle dependency) where T0 : struct, Unity.Jobs.IJobFor where T1 : struct, Unity.Jobs.IJobFor
        {
            return Unity.Jobs.IJobForExtensions.ScheduleParallel<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), arrayLength, innerloopBatchCount, dependency);
        }
        public static Unity.Jobs.JobHandle ScheduleParticleJob<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystem where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystem
        {
            return UnityEngine.ParticleSystemJobs.IParticleSystemJobExtensions.Schedule<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), particleSystem, dependency);
        }
        public static Unity.Jobs.JobHandle ScheduleParticleParallelForJob<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, int minIndicesPerJobCount, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelFor where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelFor
        {
            return UnityEngine.ParticleSystemJobs.IParticleSystemJobExtensions.Schedule<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), particleSystem, minIndicesPerJobCount, dependency);
        }
        /// <summary>
        /// Uses ScheduleBatch rather than Schedule, so the job gets a start index and a count for
        /// each batch of up to innerLoopBatchCount particles.
        /// </summary>
        public static Unity.Jobs.JobHandle ScheduleParticleBatchJob<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, int innerLoopBatchCount, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelForBatch where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelForBatch
        {
            return UnityEngine.ParticleSystemJobs.IParticleSystemJobExtensions.ScheduleBatch<T1>(NorlaNix.HotReload.CompilerServices.Unsafe.As<T0, T1>(ref job), particleSystem, innerLoopBatchCount, dependency);
        }
    }
}
