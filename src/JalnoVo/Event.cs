/*
 * Wraps a Java event object through Unity's Android bridge so that parameters can be chained onto
 * it and the event then recorded.
 */
using UnityEngine;

namespace JalnoVo
{
    public class Event
    {
        AndroidJavaObject EventObject;

        public Event(AndroidJavaObject javaEvent)
        {
            EventObject = javaEvent;
        }

        public void record()
		{
        	EventObject.Call("record");
        }

        public Event addParameter(string name, int value)
        {
        	// The held reference becomes whatever the Java call returns, so later calls act on
        	// that returned object.
        	EventObject = EventObject.Call<AndroidJavaObject>("addParameter", new object[] {name, value});
        	return this;
        }

        public Event addParameter(string name, string value)
        {
        	EventObject = EventObject.Call<AndroidJavaObject>("addParameter", new object[] {name, value});
        	return this;
        }


    }
}
