using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with a fixed seed and a save folder of its own.
/// </summary>
public abstract class Prueba
{
    protected Prueba()
    {
        Engine.Reset();
        Random.InitState(7);
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
    }

    protected static GameObject Objeto(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent);
        return go;
    }

    protected static T Con<T>(string tag = "Untagged") where T : Component, new()
    {
        return Objeto(typeof(T).Name, tag).AddComponent<T>();
    }
}
