/*
 * Public entry point for an IJobParticleSystemParallelForBatch job: the job, particle system,
 * batch size and dependency go unchanged to JobScheduler.ScheduleParticleBatchJob, and its
 * JobHandle is returned.
 */
using UnityEngine;


namespace JobForwarders
{
    static public class ParticleBatchForwarders
    {
        public static Unity.Jobs.JobHandle Schedule<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, int innerLoopBatchCount, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelForBatch where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelForBatch
        {
            return NorlaNix.HotReload.JobScheduling.JobScheduler.ScheduleParticleBatchJob<T0, T1>(ref job, particleSystem, innerLoopBatchCount, dependency);
        }
    }
}
