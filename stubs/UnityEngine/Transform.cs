// Stand-in for the Unity engine's Transform: place, turn and parent of an object.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field: children do not move with their parent here, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
	}
}
