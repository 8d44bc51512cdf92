using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using NorlaNix.HotReload.Newtonsoft.Json;
using UnityEngine;

namespace NorlaNix.HotReload.h
{
	internal static class ServerBridge
	{
		internal static string Serialize(object value)
		{
			return ToJson(value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Dictionary<string, object> BuildPayload(string first, string second)
		{
			// isEditor is read by reflection from UnityEngine.Application. A missing assembly
			// throws, and a missing type or getter throws on the null it leaves. Under the stub
			// engine the result is {"first":"one","second":"two","isEditor":false}.
			return new Dictionary<string, object>
			{
				{
					Module1.xc<string>(-205721634),
					first
				},
				{
					Module1.xc<string>(375694823),
					second
				},
				{
					Module1.xc<string>(-86168560),
					InvokeMethod(FindMethod(FindType(LoadAssembly(Module1.wz<string>(199939439)), Module1.xb<string>(274041504)), Module1.wy<string>(-1746685637)), null, null)
				}
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Dictionary<string, object> BuildFlagPayload()
		{
			// isPlaying is read the same way as isEditor, so it throws on the same missing pieces.
			return new Dictionary<string, object>
			{
				{
					Module1.xa<string>(-1305895879),
					InvokeMethod(FindMethod(FindType(LoadAssembly(Module1.xc<string>(1076664354)), Module1.xa<string>(-5115021)), Module1.wz<string>(-794448220)), null, null)
				}
			};
		}

		internal static void SendWithTimeout(string url, string payload, int timeoutSeconds, Action<string, string> callback)
		{
			// Returns at once. The post and the callback run on a thread-pool thread, not the
			// engine's main thread.
			RunInBackground(async () =>
			{
				try
				{
					using (HttpClient client = new HttpClient())
					{
						// A post that outlasts this ends in a cancellation exception, which the
						// outer catch hands to the callback.
						client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
						using (HttpResponseMessage response = await client.PostAsync(url, new StringContent(payload, Encoding.UTF8, Module1.wz<string>(527270847))).ConfigureAwait(false))
						{
							// Only 200 counts as success; any other status, even another 2xx,
							// becomes an error such as "404 Not Found".
							if (response.StatusCode == HttpStatusCode.OK)
							{
								string result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
								// A callback that throws is only logged, so the outer catch never
								// calls it a second time with an error.
								try
								{
									callback(null, result);
								}
								catch (Exception ex)
								{
									Debug.LogError(ex);
								}
							}
							else
							{
								throw new HttpRequestException((int) response.StatusCode + " " + response.ReasonPhrase);
							}
						}
					}
				}
				catch (Exception ex)
				{
					// The error reads as the type name, ": " and the message, for example
					// "HttpRequestException: 404 Not Found", and the answer is null.
					callback(ex.GetType().Name + Module1.xc<string>(-919215308) + ex.Message, null);
				}
			});
		}

		internal static string ToJson(object value)
		{
			return JsonConvert.SerializeObject(value);
		}

		internal static Assembly LoadAssembly(string name)
		{
			return Assembly.Load(name);
		}

		internal static Type FindType(Assembly assembly, string name)
		{
			return assembly.GetType(name);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			// A name alone finds only public members and throws AmbiguousMatchException when
			// overloads share it.
			return type.GetMethod(name);
		}

		internal static object InvokeMethod(MethodBase method, object target, object[] arguments)
		{
			return method.Invoke(target, arguments);
		}

		internal static Task RunInBackground(Func<Task> action)
		{
			return Task.Run(action);
		}
	}
}
