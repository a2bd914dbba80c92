/*
 * Attribute that takes a Type, stores nothing and serves only as a marker on methods.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute(Type type)
	{
	}
}
