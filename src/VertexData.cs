/*
 * Serializable container for one array of Vector3 values.
 */
using System;
using UnityEngine;

[Serializable]
public class VertexData
{
    public Vector3[] permaVerts;
}
