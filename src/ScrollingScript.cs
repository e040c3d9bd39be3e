using System.Linq;
using UnityEngine;
using System.Collections.Generic;

public static class RendererExtensions
{
		/// <summary>
		/// True when the renderer's bounding box intersects the camera frustum, even partly.
		/// </summary>
		public static bool IsVisibleFrom (this Renderer renderer, Camera camera)
		{
				Plane[] planes = GeometryUtility.CalculateFrustumPlanes (camera);
				return GeometryUtility.TestPlanesAABB (planes, renderer.bounds);
		}
}

/// <summary>
/// Moves this object every frame. It can drag the main camera along and recycle off-screen children
/// to the right.
/// </summary>
public class ScrollingScript : MonoBehaviour
{
	
		/// <summary>
		/// Movement per second is speed times direction, component-wise. The defaults move 10 units
		/// left per second.
		/// </summary>
		public Vector2 speed = new Vector2 (10, 10);
		public Vector2 direction = new Vector2 (-1, 0);
	
		public bool isLinkedToCamera = false;
		public bool isLooping = false;
	
		private List<Transform> backgroundPart;
	
		// Use this for initialization
		void Start ()
		{
				// For infinite background only
				if (isLooping) {
						// Get all the children
						backgroundPart = new List<Transform> ();
			
						// Only children present at Start take part in looping.
						for (int i = 0; i < transform.childCount; i++) {
								Transform child = transform.GetChild (i);
				
								// Add only the visible children
								if (child.renderer != null) {
										backgroundPart.Add (child);
								}
						}
			
						// Sort by position.
						// Note: Get the children from left to right.
						// We would need to add a few conditions to handle
						// all the possible scrolling directions.
						backgroundPart = backgroundPart.OrderBy (
	    												t => t.position.x
						).ToList ();
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Movement
				Vector3 movement = new Vector3 (
						speed.x * direction.x,
						speed.y * direction.y,
						0);
		
				// Scaling by deltaTime keeps the speed independent of frame rate.
				movement *= Time.deltaTime;
				transform.Translate (movement);


				// Move the camera
				if (isLinkedToCamera) {
						Camera.main.transform.Translate (movement);
				}
		
				// Loop
				if (isLooping) {
						// Get the first object.
						// The list is ordered from left (x position) to right.
						Transform firstChild = backgroundPart.FirstOrDefault ();
			
						// The list is empty when no child has a renderer, and then nothing is
						// recycled.
						if (firstChild != null) {
								// Check if the child is already (partly) before the camera.
								// We test the position first because the IsVisibleFrom
								// method is a bit heavier to execute.
								if (firstChild.position.x < Camera.main.transform.position.x) {
										// If the child is already on the left of the camera,
										// we test if it's completely outside and needs to be
										// recycled.
										if (!firstChild.renderer.IsVisibleFrom (Camera.main)) {
												// Get the last child position.
												Transform lastChild = backgroundPart.LastOrDefault ();

												// Adding the last part's width puts the recycled
												// part one width to the right. Parts sharing a pivot
												// then sit edge to edge.
												Vector3 lastPosition = lastChild.transform.position;
												Vector3 lastSize = (lastChild.renderer.bounds.max - lastChild.renderer.bounds.min);
				
												// Set the position of the recyled one to be AFTER
												// the last child.
												// Note: Only works for horizontal scrolling currently.
												firstChild.position = new Vector3 (
														lastPosition.x + lastSize.x,
														firstChild.position.y,
														firstChild.position.z);
				
												// Set the recycled child to the last position
												// of the backgroundPart list.
												backgroundPart.Remove (firstChild);
												// Moving the recycled part to the end keeps the list
												// ordered left to right, so the next first entry is
												// the next to leave.
												backgroundPart.Add (firstChild);
										}
								}
						}
				}
		}
}
