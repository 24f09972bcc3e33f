/*
 * Editor gizmo helpers that draw a circle as a chain of chords and an arrow as a line with two
 * head strokes.
 */
using UnityEngine;

namespace PigeonCoopToolkit.Utillities
{
	public static class GizmosExtra
	{
		public static void GizmosDrawCircle(Vector3 position , Vector3 up , float size , int divisions)
		{
			Vector3 upVector = Quaternion.Euler(90f , 0 , 0) * (up * size);

			for(int i = 0; i < divisions; i++)
			{
				// Each step turns the radius by 360/divisions around up; 4 divisions draw a
				// square, and 0 draw nothing.
				Vector3 upVectorNext = Quaternion.AngleAxis(360f / (divisions) , up) * upVector;
				Gizmos.DrawLine(position + upVector , position + upVectorNext);
				upVector = upVectorNext;
			}
		}
		
		public static void GizmosDrawArrow(Vector3 from , Vector3 to , float arrowSize)
		{
			Gizmos.DrawLine(from , to);
			
			Vector3 arrowParallel = to - from;
			arrowParallel = arrowParallel.normalized * arrowSize;
			
			// The head strokes are turned ±45° about z, so the arrow head lies in the XY plane.
			Gizmos.DrawLine(to , to - (Quaternion.Euler(0 , 0 , 45f) * arrowParallel));
			Gizmos.DrawLine(to , to - (Quaternion.Euler(0 , 0 , -45f) * arrowParallel));
		}
	}
}
