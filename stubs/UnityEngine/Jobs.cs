// Stand-in for the Unity engine, not the engine itself: the job system and the particle system jobs
// that RuntimeDependencies2019 calls. A scheduled job runs at once, on the calling thread.
using Unity.Jobs;

namespace Unity.Jobs
{
    public interface IJobFor
    {
        void Execute(int index);
    }

    public struct JobHandle
    {
        public void Complete()
        {
        }
    }

    public static class IJobForExtensions
    {
        public static void Run<T>(this T jobData, int arrayLength) where T : struct, IJobFor
        {
            for (var index = 0; index < arrayLength; index++)
            {
                jobData.Execute(index);
            }
        }

        public static JobHandle Schedule<T>(this T jobData, int arrayLength, JobHandle dependency) where T : struct, IJobFor
        {
            dependency.Complete();
            Run(jobData, arrayLength);
            return new JobHandle();
        }

        /// <summary>
        /// innerloopBatchCount is ignored and the indices run in order, whereas Unity splits them
        /// into batches across worker threads.
        /// </summary>
        public static JobHandle ScheduleParallel<T>(this T jobData, int arrayLength, int innerloopBatchCount, JobHandle dependency) where T : struct, IJobFor
        {
            return Schedule(jobData, arrayLength, dependency);
        }
    }
}

namespace UnityEngine
{
    public class ParticleSystem
    {
        public int particleCount { get; private set; }

        /// <summary>
        /// The count only grows here; in Unity particles die over their lifetime and the count is
        /// capped by maxParticles.
        /// </summary>
        public void Emit(int count)
        {
            particleCount += count;
        }
    }
}

namespace UnityEngine.ParticleSystemJobs
{
    public struct ParticleSystemJobData
    {
        internal ParticleSystemJobData(ParticleSystem particleSystem)
        {
            count = particleSystem.particleCount;
        }

        public int count { get; }
    }

    public interface IJobParticleSystem
    {
        void Execute(ParticleSystemJobData jobData);
    }

    public interface IJobParticleSystemParallelFor
    {
        void Execute(ParticleSystemJobData jobData, int index);
    }

    public interface IJobParticleSystemParallelForBatch
    {
        void Execute(ParticleSystemJobData jobData, int startIndex, int count);
    }

    public static class IParticleSystemJobExtensions
    {
        public static JobHandle Schedule<T>(this T job, ParticleSystem ps, JobHandle dependency) where T : struct, IJobParticleSystem
        {
            dependency.Complete();
            job.Execute(new ParticleSystemJobData(ps));
            return new JobHandle();
        }

        /// <summary>
        /// minIndicesPerJobCount is ignored here.
        /// </summary>
        public static JobHandle Schedule<T>(this T job, ParticleSystem ps, int minIndicesPerJobCount, JobHandle dependency) where T : struct, IJobParticleSystemParallelFor
        {
            dependency.Complete();
            var jobData = new ParticleSystemJobData(ps);
            for (var index = 0; index < jobData.count; index++)
            {
                job.Execute(jobData, index);
            }
            return new JobHandle();
        }

        public static JobHandle ScheduleBatch<T>(this T job, ParticleSystem ps, int innerLoopBatchCount, JobHandle dependency) where T : struct, IJobParticleSystemParallelForBatch
        {
            dependency.Complete();
            var jobData = new ParticleSystemJobData(ps);
            for (var start = 0; start < jobData.count; start += innerLoopBatchCount)
            {
                job.Execute(jobData, start, System.Math.Min(innerLoopBatchCount, jobData.count - start));
            }
            return new JobHandle();
        }
    }
}
