/*
 * Declares serializable enums for scene settings (environment, movement mode and direction,
 * rotation sense, array element type), plus adapter classes that let typed array and list handlers
 * be stored as one untyped delegate type. Each adapter holds a typed handler and exposes an Invoke
 * whose signature takes a non-generic IList; Invoke casts that list to the concrete element type
 * and forwards it. Adapt builds the adapter and returns ArrayEncodeHandler or ListEncodeHandler
 * bound to its Invoke. Array adapters forward a byte buffer and an int, while list adapters
 * forward only the buffer.
 */
using UnityEngine;

using System;

using System.Collections;

using System.Collections.Generic;

/// <summary>
/// Each member has a fixed integer value because a serialized enum field stores that integer, so
/// reordering members without these values would change what saved data means.
/// </summary>
[System.Serializable]
public enum Environment : System.Int32
{
    Env1 = 0,
    Env2 = 1,
    Env3 = 2,
}

[System.Serializable]
public enum Mode : System.Int32
{
    Move_PingPong = 0,
    Move_Right = 1,
    Move_Left = 2,
}

[System.Serializable]
public enum Movements : System.Int32
{
    Right = 0,
    Left = 1,
}

[System.Serializable]
public enum Rotation : System.Int32
{
    ClkWise = 0,
    AntiClkwise = 1,
}

/// <summary>
/// Same two values and order as Rotation, with different capitalization; the two enums are separate
/// types, so a value of one needs an explicit cast to become the other.
/// </summary>
[System.Serializable]
public enum RotationAngle : System.Int32
{
    clkWise = 0,
    antiClkWise = 1,
}

/// <summary>
/// Eight element kinds, numbered 0 to 7; the six types with adapters below are all here, while Bool
/// and String have no adapter in this file.
/// </summary>
[System.Serializable]
public enum ArrayType : System.Int32
{
    Float = 0,
    Int32 = 1,
    Bool = 2,
    String = 3,
    Vector2 = 4,
    Vector3 = 5,
    Quaternion = 6,
    Color = 7,
}

namespace CompilerGenerated
{
    /// <summary>
    /// Wraps a handler that takes an int array so it can be called through the untyped
    /// ArrayEncodeHandler, and each sibling class repeats this pattern for its own element type.
    /// </summary>
    [System.Serializable] internal sealed class IntArrayAdapter
    {
        /// <summary>
        /// The typed handler that is captured once by the constructor and called on every Invoke.
        /// </summary>
        protected IntArrayHandler Wrapped;
        public IntArrayAdapter(IntArrayHandler from) => this.Wrapped = from;
        /// <summary>
        /// The cast needs the list to be an actual int array. A List of ints or an array of another
        /// type throws InvalidCastException before the handler runs, while null passes through the
        /// cast as null.
        /// </summary>
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((System.Int32[])arg0, arg1, arg2);
        /// <summary>
        /// Each call allocates a new adapter, so two Adapt calls on the same handler give delegates
        /// with different targets that do not compare equal; unsubscribing needs the same delegate
        /// instance that was added.
        /// </summary>
        public static ArrayEncodeHandler Adapt(IntArrayHandler from) => new ArrayEncodeHandler(new IntArrayAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class FloatArrayAdapter
    {
        protected FloatArrayHandler Wrapped;
        public FloatArrayAdapter(FloatArrayHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((System.Single[])arg0, arg1, arg2);
        public static ArrayEncodeHandler Adapt(FloatArrayHandler from) => new ArrayEncodeHandler(new FloatArrayAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class Vector2ArrayAdapter
    {
        protected Vector2ArrayHandler Wrapped;
        public Vector2ArrayAdapter(Vector2ArrayHandler from) => this.Wrapped = from;
        /// <summary>
        /// Vector2 is a struct, so there is no array covariance here: only a real Vector2 array
        /// passes the cast.
        /// </summary>
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((UnityEngine.Vector2[])arg0, arg1, arg2);
        public static ArrayEncodeHandler Adapt(Vector2ArrayHandler from) => new ArrayEncodeHandler(new Vector2ArrayAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class Vector3ArrayAdapter
    {
        protected Vector3ArrayHandler Wrapped;
        public Vector3ArrayAdapter(Vector3ArrayHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((UnityEngine.Vector3[])arg0, arg1, arg2);
        public static ArrayEncodeHandler Adapt(Vector3ArrayHandler from) => new ArrayEncodeHandler(new Vector3ArrayAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class QuaternionArrayAdapter
    {
        protected QuaternionArrayHandler Wrapped;
        public QuaternionArrayAdapter(QuaternionArrayHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((UnityEngine.Quaternion[])arg0, arg1, arg2);
        public static ArrayEncodeHandler Adapt(QuaternionArrayHandler from) => new ArrayEncodeHandler(new QuaternionArrayAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class ColorArrayAdapter
    {
        protected ColorArrayHandler Wrapped;
        public ColorArrayAdapter(ColorArrayHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1, System.Int32 arg2) => this.Wrapped((UnityEngine.Color[])arg0, arg1, arg2);
        public static ArrayEncodeHandler Adapt(ColorArrayHandler from) => new ArrayEncodeHandler(new ColorArrayAdapter(from).Invoke);
    }

    /// <summary>
    /// List counterpart of the array adapters. It forwards no int argument and returns the
    /// two-argument ListEncodeHandler.
    /// </summary>
    [System.Serializable] internal sealed class IntListAdapter
    {
        protected IntListHandler Wrapped;
        public IntListAdapter(IntListHandler from) => this.Wrapped = from;
        /// <summary>
        /// The cast needs exactly List&lt;int&gt;; an int array or a List of another element type
        /// throws InvalidCastException.
        /// </summary>
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<System.Int32>)arg0, arg1);
        public static ListEncodeHandler Adapt(IntListHandler from) => new ListEncodeHandler(new IntListAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class FloatListAdapter
    {
        protected FloatListHandler Wrapped;
        public FloatListAdapter(FloatListHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<System.Single>)arg0, arg1);
        public static ListEncodeHandler Adapt(FloatListHandler from) => new ListEncodeHandler(new FloatListAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class Vector2ListAdapter
    {
        protected Vector2ListHandler Wrapped;
        public Vector2ListAdapter(Vector2ListHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<UnityEngine.Vector2>)arg0, arg1);
        public static ListEncodeHandler Adapt(Vector2ListHandler from) => new ListEncodeHandler(new Vector2ListAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class Vector3ListAdapter
    {
        protected Vector3ListHandler Wrapped;
        public Vector3ListAdapter(Vector3ListHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<UnityEngine.Vector3>)arg0, arg1);
        public static ListEncodeHandler Adapt(Vector3ListHandler from) => new ListEncodeHandler(new Vector3ListAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class QuaternionListAdapter
    {
        protected QuaternionListHandler Wrapped;
        public QuaternionListAdapter(QuaternionListHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<UnityEngine.Quaternion>)arg0, arg1);
        public static ListEncodeHandler Adapt(QuaternionListHandler from) => new ListEncodeHandler(new QuaternionListAdapter(from).Invoke);
    }

    [System.Serializable] internal sealed class ColorListAdapter
    {
        protected ColorListHandler Wrapped;
        public ColorListAdapter(ColorListHandler from) => this.Wrapped = from;
        public void Invoke(System.Collections.IList arg0, System.Byte[] arg1) => this.Wrapped((System.Collections.Generic.List<UnityEngine.Color>)arg0, arg1);
        public static ListEncodeHandler Adapt(ColorListHandler from) => new ListEncodeHandler(new ColorListAdapter(from).Invoke);
    }
}
