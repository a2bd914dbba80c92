/*
 * Builds a Java Helios object from the application context of Unity's current Android activity and
 * forwards user, launch and close calls to it. newEvent wraps each Java event it returns in an
 * Event.
 */
using UnityEngine;

namespace JalnoVo
{
    public class Helios
    {
        AndroidJavaObject HeliosObject;
        public Helios(string appId, string apiKey)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject context = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
            // With no context the constructor returns early, leaving HeliosObject null for all the
            // other methods.
            if (context == null)
            {
                Debug.Log("Context is null");
                return;
            }

            int[] eventTypes = {1, -1, -1, -1, -1};

            HeliosObject = new AndroidJavaObject("com.mirorex.libjalnovo.Helios", context, appId, apiKey, eventTypes );
        }

        public void setUser(string userId)
        {
            HeliosObject.Call("setUser", userId);
        }

        public void gameLaunch()
        {
            HeliosObject.Call("gameLaunch");
        }

        public void gameClose()
        {
            HeliosObject.Call("gameClose");
        }

        public Event newEvent(string name, string instance)
        {
            // The Java call returns a new event object, which the Event wrapper holds and updates
            // as parameters are added.
            AndroidJavaObject javaEvent = HeliosObject.Call<AndroidJavaObject>("newEvent", name, instance);
            return new Event(javaEvent);
        }
    }
}
