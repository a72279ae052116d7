using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The handler types that the adapters in UnityScriptTypes.cs wrap: an array handler gets the
/// array, the byte buffer and the offset to write at; a list handler gets the list to fill and the
/// bytes to read.
/// </summary>
public delegate void IntArrayHandler(int[] array, byte[] bytes, int offset);
public delegate void FloatArrayHandler(float[] array, byte[] bytes, int offset);
public delegate void Vector2ArrayHandler(Vector2[] array, byte[] bytes, int offset);
public delegate void Vector3ArrayHandler(Vector3[] array, byte[] bytes, int offset);
public delegate void QuaternionArrayHandler(Quaternion[] array, byte[] bytes, int offset);
public delegate void ColorArrayHandler(Color[] array, byte[] bytes, int offset);
public delegate void ArrayEncodeHandler(IList array, byte[] bytes, int offset);
public delegate void IntListHandler(List<int> list, byte[] bytes);
public delegate void FloatListHandler(List<float> list, byte[] bytes);
public delegate void Vector2ListHandler(List<Vector2> list, byte[] bytes);
public delegate void Vector3ListHandler(List<Vector3> list, byte[] bytes);
public delegate void QuaternionListHandler(List<Quaternion> list, byte[] bytes);
public delegate void ColorListHandler(List<Color> list, byte[] bytes);
public delegate void ListEncodeHandler(IList list, byte[] bytes);
