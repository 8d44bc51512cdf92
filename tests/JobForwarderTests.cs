/*
 * Checks that the job forwarders run a job, held as one struct type, through the Execute methods
 * of a second type with the same layout, reading the first struct's fields. OldJob writes -1
 * wherever it runs, so output free of -1 comes from NewJob's methods acting on OldJob's output
 * array and factor. Each forwarder takes both types as generic arguments and the job by ref.
 */
using JobForwarders;
using Unity.Jobs;
using UnityEngine;
using UnityEngine.ParticleSystemJobs;
using Xunit;

// Two versions of each job struct, of the same layout: the reload turns OldJob into NewJob.
struct OldJob : IJobFor, IJobParticleSystem, IJobParticleSystemParallelFor, IJobParticleSystemParallelForBatch
{
    public int[] output;
    public int factor;
    public void Execute(int index) => output[index] = -1;
    public void Execute(ParticleSystemJobData jobData) => output[0] = -1;
    public void Execute(ParticleSystemJobData jobData, int index) => output[index] = -1;
    public void Execute(ParticleSystemJobData jobData, int startIndex, int count) => output[startIndex] = -1;
}

struct NewJob : IJobFor, IJobParticleSystem, IJobParticleSystemParallelFor, IJobParticleSystemParallelForBatch
{
    public int[] output;
    public int factor;
    public void Execute(int index) => output[index] = index * factor;
    public void Execute(ParticleSystemJobData jobData) => output[0] = jobData.count * factor;
    public void Execute(ParticleSystemJobData jobData, int index) => output[index] = index * factor;
    public void Execute(ParticleSystemJobData jobData, int startIndex, int count) => output[startIndex] = count * factor;
}

public class JobForwarderTests
{
    [Fact]
    public void JobForRunsAsTheNewVersionOnTheOldData()
    {
        // With factor 3 over 4 indices, NewJob writes index * 3, giving 0, 3, 6, 9.
        var job = new OldJob { output = new int[4], factor = 3 };
        JobForHandleForwarders.Run<OldJob, NewJob>(ref job, 4);
        Assert.Equal(new[] { 0, 3, 6, 9 }, job.output);

        // A fresh array each time, so a call that ran nothing would show zeros rather than the
        // previous result.
        job.output = new int[4];
        // Complete waits for the scheduled job, so the output is read only after it has run.
        JobForHandleForwarders.Schedule<OldJob, NewJob>(ref job, 4, new JobHandle()).Complete();
        Assert.Equal(new[] { 0, 3, 6, 9 }, job.output);

        job.output = new int[4];
        JobForHandleForwarders.ScheduleParallel<OldJob, NewJob>(ref job, 4, 2, new JobHandle()).Complete();
        Assert.Equal(new[] { 0, 3, 6, 9 }, job.output);
    }

    [Fact]
    public void ParticleJobsRunAsTheNewVersionOnTheOldData()
    {
        var particles = new ParticleSystem();
        // Five particles make jobData.count 5, so the whole-system job writes 5 * 2 = 10 into slot
        // 0 only.
        particles.Emit(5);
        var job = new OldJob { output = new int[5], factor = 2 };

        ParticleJobForwarders.Schedule<OldJob, NewJob>(ref job, particles, new JobHandle()).Complete();
        Assert.Equal(new[] { 10, 0, 0, 0, 0 }, job.output);

        job.output = new int[5];
        ParticleParallelForForwarders.Schedule<OldJob, NewJob>(ref job, particles, 1, new JobHandle()).Complete();
        // Each particle index i gets i * 2.
        Assert.Equal(new[] { 0, 2, 4, 6, 8 }, job.output);

        job.output = new int[5];
        // In batches of 2 over 5 particles the starts are 0, 2 and 4 with counts 2, 2 and 1, so
        // those slots get 4, 4 and 2 and the rest stay 0.
        ParticleBatchForwarders.Schedule<OldJob, NewJob>(ref job, particles, 2, new JobHandle()).Complete();
        Assert.Equal(new[] { 4, 0, 4, 0, 2 }, job.output);
    }
}
