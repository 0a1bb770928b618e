/*
 * Plain data holder for one mark point: an intensity, an index, and position, normal, tangent and
 * two more vectors.
 */
using UnityEngine;
namespace EVP
{
	public class MarkPoint
	{
		public float intensity;
		public int lastIndex;
		public Vector3 pos = Vector3.zero;
		public Vector3 normal = Vector3.zero;
		public Vector4 tangent = Vector4.zero;
		public Vector3 posl = Vector3.zero;
		public Vector3 posr = Vector3.zero;
	}
}
