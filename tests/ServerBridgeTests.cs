/*
 * Checks that ServerBridge posts a serialized payload to a URL and passes either the server's
 * answer or an error to a callback, using a local ReloadServer. Send turns that callback into a
 * blocking wait, so each test asserts on the error and the answer directly. A further test checks
 * that a PatchBefore attribute on a Harmony prefix moves it ahead of the prefixes of the owner it
 * names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NorlaNix.HotReload.h;
using UnityEngine;
using Xunit;
using Harmony = NorlaNix.HotReload.HarmonyLib.Harmony;

public class ServerBridgeTests
{
    static (string Error, string Answer) Send(string url, string payload)
    {
        var result = new TaskCompletionSource<(string, string)>();
        ServerBridge.SendWithTimeout(url, payload, 5, (error, answer) => result.SetResult((error, answer)));
        // If the callback has not fired within 10 seconds, Assert.True fails the test instead of
        // letting it hang.
        Assert.True(result.Task.Wait(TimeSpan.FromSeconds(10)));
        return result.Task.Result;
    }

    /// <summary>
    /// Renders a bool as the JSON literal that Serialize is expected to write.
    /// </summary>
    static string Json(bool value) => value ? "true" : "false";

    [Fact]
    public void ThePayloadReachesTheServerAndItsAnswerTheCallback()
    {
        using var server = new ReloadServer();

        var (error, answer) = Send(server.Url, ServerBridge.Serialize(ServerBridge.BuildPayload("one", "two")));

        Assert.Null(error);
        // The answer is compared with the payload's serialized text, with the fields first, second
        // and isEditor in that order, and isEditor taken from Application.isEditor.
        Assert.Equal("{\"first\":\"one\",\"second\":\"two\",\"isEditor\":" + Json(Application.isEditor) + "}", answer);
        Assert.Equal("{\"isPlaying\":" + Json(Application.isPlaying) + "}", ServerBridge.Serialize(ServerBridge.BuildFlagPayload()));
    }

    [Fact]
    public void APostThatFailsCallsBackWithTheError()
    {
        using var server = new ReloadServer();

        // A free port has no listener, so the post fails before any status is returned. The
        // running server with an unknown path instead answers 404. Both errors come back with a
        // null answer.
        var (error, answer) = Send(ReloadServer.UrlOf(ReloadServer.FreePort()), "{}");
        var (statusError, statusAnswer) = Send(server.Url + "missing", "{}");

        Assert.StartsWith("HttpRequestException: ", error);
        Assert.Null(answer);
        Assert.Equal("HttpRequestException: 404 Not Found", statusError);
        Assert.Null(statusAnswer);
    }

    [Fact]
    public void APrefixMarkedPatchBeforeRunsBeforeTheNamedOwners()
    {
        var first = new Harmony("tests.first");
        var second = new Harmony("tests.second");
        // Both owners patch both methods in the same order, first then second. Only the prefix on
        // Marked carries PatchBefore("tests.first").
        PatchOrder.Patch(first, nameof(PatchOrder.Marked), nameof(PatchOrder.FirstOwnerPrefix));
        PatchOrder.Patch(second, nameof(PatchOrder.Marked), nameof(PatchOrder.MarkedSecondOwnerPrefix));
        PatchOrder.Patch(first, nameof(PatchOrder.Unmarked), nameof(PatchOrder.FirstOwnerPrefix));
        PatchOrder.Patch(second, nameof(PatchOrder.Unmarked), nameof(PatchOrder.SecondOwnerPrefix));

        PatchOrder.Marked();
        PatchOrder.Unmarked();

        // On Marked the marked prefix runs ahead of the first owner's, and on Unmarked the
        // prefixes run in patch order.
        Assert.Equal(new[] { "second", "first", "first", "second" }, PatchOrder.Order);
    }
}

// Two methods that two Harmony owners patch with a prefix each; one of the second owner's is marked.
public static class PatchOrder
{
    public static readonly List<string> Order = new List<string>();

    /// <summary>
    /// NoInlining keeps each call going through the method body, which is where Harmony applies its
    /// patches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Marked() { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Unmarked() { }

    public static void FirstOwnerPrefix() => Order.Add("first");

    [PatchBefore("tests.first")]
    public static void MarkedSecondOwnerPrefix() => Order.Add("second");

    public static void SecondOwnerPrefix() => Order.Add("second");

    internal static void Patch(Harmony owner, string original, string prefix)
    {
        // Finds both methods by name on PatchOrder and applies the prefix to the original under
        // the given owner's ID.
        owner.Patch(typeof(PatchOrder).GetMethod(original), new HarmonyLib.HarmonyMethod(typeof(PatchOrder).GetMethod(prefix)));
    }
}
