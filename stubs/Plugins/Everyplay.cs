// Stands in for the outside Everyplay video-recording service: records nothing, keeps whether a recording
// runs and prints each call as "[Everyplay] Name". Own code, written from the callers in src/.
using System;

/// <summary>
/// Plain stand-in for the Everyplay recording service: supported, recording supported, nothing recorded.
/// </summary>
public class Everyplay
{
	public delegate void ReadyForRecordingDelegate(bool enabled);

	/// <summary>
	/// Tells when the service is ready to record. The stand-in is ready at once and stays ready, so each
	/// listener is told so when it subscribes, and nothing is kept.
	/// </summary>
	public static event ReadyForRecordingDelegate ReadyForRecording
	{
		add
		{
			Console.WriteLine("[Everyplay] ReadyForRecording(True)");
			value(true);
		}
		remove { }
	}

	public static bool IsRecording { get; private set; }

	public static bool IsSupported()
	{
		return true;
	}

	public static bool IsRecordingSupported()
	{
		return true;
	}

	public static void StartRecording()
	{
		Console.WriteLine("[Everyplay] StartRecording");
		IsRecording = true;
	}

	public static void StopRecording()
	{
		Console.WriteLine("[Everyplay] StopRecording");
		IsRecording = false;
	}

	public static void SetMetadata(string key, object value)
	{
		Console.WriteLine("[Everyplay] SetMetadata(" + key + ", " + value + ")");
	}

	public static void ShowSharingModal()
	{
		Console.WriteLine("[Everyplay] ShowSharingModal");
	}
}
