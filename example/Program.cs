// Plays the engine's and the reload's part: job structs replaced by new versions, a message added to a
// behaviour class, and the runtime talking to the reload server's stand-in.
using System;
using System.Linq;
using System.Threading;
using JobForwarders;
using NorlaNix.HotReload.EventDispatch;
using NorlaNix.HotReload.h;
using Unity.Jobs;
using UnityEngine;
using UnityEngine.ParticleSystemJobs;

// With five indices, SquareJobV1's Execute fills output with 0, 1, 2, 3, 4, and SquareJobV2's
// fills it with 0, 1, 4, 9, 16, so the printed array shows which version ran.
var squares = new SquareJobV1 { output = new int[5] };
JobForHandleForwarders.ScheduleParallel<SquareJobV1, SquareJobV2>(ref squares, 5, 2, new JobHandle()).Complete();
Console.WriteLine("IJobFor, version 2 on version 1's data: " + string.Join(", ", squares.output));

var particles = new ParticleSystem();
particles.Emit(7);
// sizes has one slot per emitted particle because both batch jobs index it by a batch's start
// index; slots where no batch starts stay 0.
var batches = new BatchJobV1 { sizes = new int[7] };
ParticleBatchForwarders.Schedule<BatchJobV1, BatchJobV2>(ref batches, particles, 3, new JobHandle()).Complete();
Console.WriteLine("Particle batch job, version 2 on version 1's data (batch sizes by start index): " + string.Join(", ", batches.sizes));

// A scene with one Player, whose class has no Update; the reload adds static Update(Player).
var players = new[] { new GameObject("Player 1").AddComponent<Player>() }.ToList();
void DeliverUpdate(string when)
{
    Console.WriteLine($"{when}: the engine delivers Update to {string.Join(", ", players.Select(player => player.gameObject.name))}");
    // Resetting the counter makes Calls count only this delivery, so the check below reports a
    // frame where no Player got Update.
    PlayerReload.Calls = 0;
    foreach (var player in players)
    {
        // Player declares no Update, so anything this reaches can only come through the hook
        // registered from PlayerReload.Update.
        player.gameObject.SendMessage("Update");
    }
    if (PlayerReload.Calls == 0)
    {
        Console.WriteLine("  no Player got Update");
    }
}
// GetMethod finds the public static Update(Player) by name.
var update = typeof(PlayerReload).GetMethod(nameof(PlayerReload.Update));
EventDispatcher.RegisterMethodHooks(update);
DeliverUpdate("Frame 1, after RegisterMethodHooks");
players.Add(new GameObject("Player 2").AddComponent<Player>());
// Player 2 is added between frames 1 and 2, so frame 2 shows whether a Player created after
// RegisterMethodHooks also receives Update.
Engine.EndFrame();
DeliverUpdate("Frame 2, Player 2 added in frame 1");
EventDispatcher.RemoveMethodHooks(update);
DeliverUpdate("Frame 3, after RemoveMethodHooks");

// The reload server's stand-in, on a free loopback port, then a port where nothing listens.
void Send(string url, string payload)
{
    // The callback may run on another thread, so Wait keeps Send from returning before the
    // callback has printed its result.
    var done = new ManualResetEventSlim();
    ServerBridge.SendWithTimeout(url, payload, 5, (error, answer) =>
    {
        Console.WriteLine($"  callback: error = {error ?? "null"}, answer = {answer ?? "null"}");
        done.Set();
    });
    done.Wait();
}
// Disposing the server ends its use of the port before the second post.
using (var server = new ReloadServer())
{
    Console.WriteLine($"ServerBridge posts BuildPayload(\"Player.cs\", \"Update\") to the reload server at {server.Url}");
    Send(server.Url, ServerBridge.Serialize(ServerBridge.BuildPayload("Player.cs", "Update")));
}
var closedPort = ReloadServer.FreePort();
Console.WriteLine($"ServerBridge posts to port {closedPort}, where nothing listens");
Send(ReloadServer.UrlOf(closedPort), ServerBridge.Serialize(ServerBridge.BuildFlagPayload()));

class Player : MonoBehaviour
{
}

static class PlayerReload
{
    /// <summary>
    /// DeliverUpdate zeroes this before each delivery, and Update increments it.
    /// </summary>
    public static int Calls;

    public static void Update(Player self)
    {
        Calls++;
        Debug.Log($"  Update reached {self.gameObject.name}");
    }
}

struct SquareJobV1 : IJobFor
{
    public int[] output;
    public void Execute(int index) => output[index] = index;
}

struct SquareJobV2 : IJobFor
{
    /// <summary>
    /// Same field name and type as SquareJobV1, so version 1's output array is what version 2
    /// writes into.
    /// </summary>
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
    /// <summary>
    /// Version 2 writes the batch's particle count where version 1 wrote 1.
    /// </summary>
    public void Execute(ParticleSystemJobData jobData, int startIndex, int count) => sizes[startIndex] = count;
}
