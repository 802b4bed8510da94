// Stand-in for the post-processing stack, the FMOD Studio integration and the EasyRoads3D road API.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
	public class PostProcessingProfile
	{
		public PostProcessingProfile.MotionBlurModel motionBlur = new PostProcessingProfile.MotionBlurModel();

		public class MotionBlurModel
		{
			public bool enabled;
		}
	}

	public class PostProcessingBehaviour : MonoBehaviour
	{
		public PostProcessingProfile profile;
	}
}

namespace FMODUnity
{
	[AttributeUsage(AttributeTargets.Field)]
	public class EventRefAttribute : Attribute
	{
	}

	public class StudioListener : MonoBehaviour
	{
	}

	public static class RuntimeManager
	{
		/// <summary>
		/// Every sound played, in order, for a run to read.
		/// </summary>
		public static readonly List<(string path, Vector3 position)> played = new List<(string, Vector3)>();

		public static void PlayOneShot(string path, Vector3 position)
		{
			RuntimeManager.played.Add((path, position));
		}
	}
}

namespace EasyRoads3Dv3
{
	public class ERRoad
	{
		public readonly List<Vector3> markers = new List<Vector3>();

		public int GetMarkerCount() => this.markers.Count;

		public void DeleteMarker(int index)
		{
			this.markers.RemoveAt(index);
		}

		public void SetMarkerPosition(int index, Vector3 position)
		{
			this.markers[index] = position;
		}

		public void AddMarker(Vector3 position)
		{
			this.markers.Add(position);
		}
	}

	public class ERModularRoad : MonoBehaviour
	{
		public ERRoad road = new ERRoad();
	}
}
