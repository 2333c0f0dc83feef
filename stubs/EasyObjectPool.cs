// Stand-in for the Easy Object Pool asset: named pools, each made by the scene's code as by a prefab.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MarchingBytes;

public class EasyObjectPool {
    public static EasyObjectPool instance = new();
    public Dictionary<string, Func<GameObject>> pools = new();

    public GameObject GetObjectFromPool(string poolName, Vector3 position, Quaternion rotation) {
        var pooled = pools[poolName]();
        pooled.transform.position = position;
        return pooled;
    }
}
