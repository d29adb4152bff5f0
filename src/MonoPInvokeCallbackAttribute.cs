/*
 * Attribute that takes a Type and stores nothing; the constructor body is empty.
 */
using System;

public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type)
    {
    }
}
