// Stand-in for the Unity engine's JsonUtility: hands on to System.Text.Json, public fields included.
using System.Text.Json;

namespace UnityEngine;

public static class JsonUtility
{
	public static T FromJson<T> (string json) => JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true });
}
