// Plays the engine's and the plug-in's part: a reload turned each job struct into its new version.
using System;
using JobForwarders;
using Unity.Jobs;
using UnityEngine;
using UnityEngine.ParticleSystemJobs;

var squares = new SquareJobV1 { output = new int[5] };
JobForHandleForwarders.ScheduleParallel<SquareJobV1, SquareJobV2>(ref squares, 5, 2, new JobHandle()).Complete();
Console.WriteLine("IJobFor, version 2 on version 1's data: " + string.Join(", ", squares.output));

var particles = new ParticleSystem();
particles.Emit(7);
var batches = new BatchJobV1 { sizes = new int[7] };
ParticleBatchForwarders.Schedule<BatchJobV1, BatchJobV2>(ref batches, particles, 3, new JobHandle()).Complete();
Console.WriteLine("Particle batch job, version 2 on version 1's data (batch sizes by start index): " + string.Join(", ", batches.sizes));

struct SquareJobV1 : IJobFor
{
    public int[] output;
    public void Execute(int index) => output[index] = index;
}

struct SquareJobV2 : IJobFor
{
    public int[] output;
    public void Execute(int index) => output[index] = index * index;
}

struct BatchJobV1 : IJobParticleSystemParallelForBatch
{
    public int[] sizes;
    public void Execute(ParticleSystemJobData jobData, int startIndex, int count) => sizes[startIndex] = 1;
}

struct BatchJobV2 : IJobParticleSystemParallelForBatch
{
    public int[] sizes;
    public void Execute(ParticleSystemJobData jobData, int startIndex, int count) => sizes[startIndex] = count;
}
