// Stand-in for FingerGestures: the gestures its recognisers send with OnTap and OnDrag.
// The recognisers are the touch screen's part; the example and the tests send those messages.
using UnityEngine;

public enum ContinuousGesturePhase {
	Started, Updated, Ended
}

public class FingerGestures {
	public class Finger {
		public int Index { get; set; }
	}
}

public class TapGesture {
	public Vector2 Position { get; set; }
}

public class DragGesture {
	public Vector2 Position { get; set; }
	public ContinuousGesturePhase Phase { get; set; }
	public FingerGestures.Finger[] Fingers { get; set; }
}
