/*
 * Public entry point for an IJobParticleSystem job, which Unity runs over the whole particle
 * system in one execution; the call goes unchanged to JobScheduler.ScheduleParticleJob.
 */
using UnityEngine;


namespace JobForwarders
{ 
    static public class ParticleJobForwarders
    {
        public static Unity.Jobs.JobHandle Schedule<T0, T1>(ref T0 job, UnityEngine.ParticleSystem particleSystem, Unity.Jobs.JobHandle dependency) where T0 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystem where T1 : struct, UnityEngine.ParticleSystemJobs.IJobParticleSystem
        {
            return NorlaNix.HotReload.JobScheduling.JobScheduler.ScheduleParticleJob<T0, T1>(ref job, particleSystem, dependency);
        }
    }
}
