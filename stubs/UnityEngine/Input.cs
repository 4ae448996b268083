// Stand-in for the Unity engine: tilt, touches and the frame clock. The host sets them.
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        /// <summary>Screen pixels.</summary>
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 acceleration;
        /// <summary>Set by the host; a touch that has Ended is gone after the frame.</summary>
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Time
    {
        public static float deltaTime = 0.02f;
        public static int frameCount { get; internal set; }
    }
}
