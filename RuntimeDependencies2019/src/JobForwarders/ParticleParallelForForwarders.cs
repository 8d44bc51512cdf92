/*
 * Public entry point for an IJobParticleSystemParallelFor job, which Unity runs once per particle
 * index. minIndicesPerJobCount sets the fewest indices a worker takes, and the call goes unchanged
 * to JobScheduler.ScheduleParticleParallelForJob.
 */
using UnityEngine;


namespace JobForwarders
{ 
    static public class ParticleParallelForForwarders
    {
        public static Unity.Jobs.JobHandle Schedule<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, int minIndicesPerJobCount, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelFor where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystemParallelFor
        {
            return NorlaNix.HotReload.JobScheduling.JobScheduler.ScheduleParticleParallelForJob<T0, T1>(ref job, particleSystem, minIndicesPerJobCount, dependency);
        }
    }
}
