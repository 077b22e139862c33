using UnityEngine;
using System.Collections;
using System;

public class EvsarixGameObject : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it stays null until this component has been created in a scene.
	/// </summary>
	public static EvsarixGameObject CurrentInstance { get; set;}

	/// <summary>
	/// Handle messages from bridged platform.
	/// </summary>
	/// <param name="message">Message in JSON format</param>
	void HandleMessage(string message) {
		// Invoked by name from the native side, so the method name must not change.
		Evsarix.Evsarix.Instance.HandleMessage(message);
	}
	
	

		object syncLock = new object();
		/// <summary>
		/// Queue shared between calling threads and the main thread; every access goes through
		/// syncLock.
		/// </summary>
		ArrayList actions = new ArrayList();
		
		void Update ()
		{

				// Count is read outside the lock; an action added just after is run on a later
				// frame.
				if (actions.Count > 0) {
						ExecuteActions ();
				}

		}
		
		/// <summary>
		/// Called when EvsarixGameObject is initialized.
		/// </summary>
		void Awake ()
		{
				CurrentInstance = this;
		}

		/// <summary>
		/// Runs the on main thread.
		/// Used when code needs to be executed on main thread.
		/// </summary>
		/// <param name="action">Delegate that has code body.</param>
		public void RunOnMainThread (Action action)
		{
				lock (syncLock) {
						actions.Add (action);
				}
				Debug.Log ("one action is queued into Main loop");
		}
		
		private void ExecuteActions ()
		{
				lock (syncLock) {
						// Actions run while the lock is held, so an action queued from another
						// thread waits until the loop ends, one queued by a running action runs in
						// this loop, and one that throws leaves the queue uncleared for a rerun.
						for (int i = 0; i < actions.Count; i++) {
								((Action)actions [i]) ();
						}

						actions.Clear ();
				}
				Debug.Log ("actions queued in Main loop are done.");
		}

}
