/*
 * The base class for every test: it resets the engine and save state before each test and provides
 * builders that lay out scene objects, with the names, tags and components the game scripts look
 * for. Batalla must run before Unidad or Computadora because those add their objects to the turn
 * system's lists it creates. The turns, ammo and camera fields it fills are shared with the
 * derived tests, which read them directly in their checks.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with a fixed seed and no save file. The builders
/// lay out objects as the game's scenes and prefabs hold them, tagged as the scripts look them up.
/// </summary>
public abstract class Prueba
{
    protected SistemaTurnos turnos;
    protected AmmoAdmin ammo;
    protected CamaraSeguimiento camara;

    protected Prueba()
    {
        // Every test starts on an empty scene, with random values fixed by seed 7 and no save left
        // by an earlier test.
        Engine.Reset();
        Random.InitState(7);
        Application.persistentDataPath = Path.Combine(System.AppContext.BaseDirectory, "guardado");
        File.Delete(Path.Combine(Application.persistentDataPath, "datos.dat"));
    }

    /// <summary>
    /// The parent is set after the tag, and the default null parent leaves the object at the root.
    /// </summary>
    protected static GameObject Objeto(string name, string tag = "Untagged", Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.SetParent(parent);
        return go;
    }

    protected static T Con<T>(string tag = "Untagged") where T : Component, new()
    {
        // The object takes the component's type name, and its tag is how scripts find the
        // component.
        return Objeto(typeof(T).Name, tag).AddComponent<T>();
    }

    /// <summary>A prefab with a body and a collider, as a projectile or a crate is.</summary>
    protected static T Prefab<T>(string tag = "Untagged") where T : Component, new()
    {
        // A prefab object, not a live one, so it is only in the scene once Lanzar or Instantiate
        // copies it.
        GameObject go = Engine.Prefab(typeof(T).Name);
        go.tag = tag;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    protected static GameObject Lanzar(Component prefab)
    {
        // Every launch starts at the origin with no rotation.
        return Object.Instantiate(prefab.gameObject, Vector3.zero, Quaternion.identity);
    }

    protected static GameObject Vivo(string tag)
    {
        // Returns one live object with the tag, or null when none is left.
        return GameObject.FindGameObjectWithTag(tag);
    }

    protected static GameObject Suelo()
    {
        // The ground sits at y -3, below units placed at y 0.
        GameObject suelo = Objeto("Suelo");
        suelo.transform.position = new Vector3(0f, -3f, 0f);
        suelo.AddComponent<PolygonCollider2D>();
        return suelo;
    }

    /// <summary>The battle's shared objects: save, turns with their buttons, weapon buttons, camera.</summary>
    protected void Batalla(bool multijugador = false)
    {
        // The GameController-tagged SAveManager comes first so the other scripts can find it when
        // they start.
        Con<SAveManager>("GameController");
        turnos = Con<SistemaTurnos>("turnos");
        turnos.Multijugador = multijugador;
        turnos.players = new List<GameObject>();
        turnos.enemigos = new List<GameObject>();
        turnos.cronoRender = Objeto("Crono", "crono").AddComponent<MeshRenderer>();
        turnos.Scope = Objeto("Scope");
        turnos.botonRayo1 = Objeto("Rayo1");
        turnos.botonRayo2 = Objeto("Rayo2");
        turnos.botonGranada = Objeto("Granada");
        turnos.botonUp = Objeto("Up");
        turnos.botonDown = Objeto("Down");
        ammo = Con<AmmoAdmin>("ammoadmin");
        // Every public GameObject field on AmmoAdmin gets a button child of the same name with a
        // Text, so ammo totals have somewhere to be shown.
        foreach (FieldInfo campo in typeof(AmmoAdmin).GetFields())
        {
            if (campo.FieldType == typeof(GameObject))
            {
                GameObject boton = Objeto(campo.Name, "Untagged", ammo.transform);
                Objeto("Text", "Untagged", boton.transform).AddComponent<Text>();
                campo.SetValue(ammo, boton);
            }
        }
        camara = Con<CamaraSeguimiento>("MainCamera");
        // Camera limits of plus or minus 30 bound the follow camera and where crates can fall.
        camara.xMin = -30f;
        camara.xMax = 30f;
    }

    /// <summary>A unit with DisparoPlayer and its model; Enemy-tagged ones are the other side in
    /// multiplayer.</summary>
    protected DisparoPlayer Unidad(string tag = "Player", float x = 0f)
    {
        GameObject go = Objeto(tag, tag);
        go.transform.position = new Vector3(x, 0f, 0f);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        GameObject modelo = Objeto("Modelo", "Untagged", go.transform);
        modelo.AddComponent<Animator>();
        modelo.AddComponent<ScriptCerdo>();
        (tag == "Player" ? turnos.players : turnos.enemigos).Add(go);
        return go.AddComponent<DisparoPlayer>();
    }

    /// <summary>A computer unit: Enemigo, and a model with the Animator and EventosEnemigos.</summary>
    protected Enemigo Computadora(float x = 10f)
    {
        GameObject go = Objeto("Enemy", "Enemy");
        go.transform.position = new Vector3(x, 0f, 0f);
        go.AddComponent<AudioSource>();
        go.AddComponent<CircleCollider2D>();
        GameObject modelo = Objeto("Modelo", "Untagged", go.transform);
        modelo.AddComponent<Animator>();
        modelo.AddComponent<AudioSource>();
        Enemigo enemigo = go.AddComponent<Enemigo>();
        // The computer unit gets a damage clip, an acorn hand one unit left of and above it, and
        // an acorn prefab; EventosEnemigos on the model points back to Enemigo.
        enemigo.damageclip = AudioClip.Create("damage", 100, 1, 100, false);
        enemigo.bellotaEnMano = Objeto("Mano", "Untagged", modelo.transform);
        enemigo.bellotaEnMano.transform.position = new Vector3(x - 1f, 1f, 0f);
        DestroyBalls bellota = Prefab<DestroyBalls>("Bellota");
        bellota.esBellota = true;
        bellota.particulas = Engine.Prefab("Particulas");
        enemigo.prefabBellota = bellota.gameObject;
        EventosEnemigos eventos = modelo.AddComponent<EventosEnemigos>();
        eventos.ScriptEnemigo = enemigo;
        turnos.enemigos.Add(go);
        return enemigo;
    }

    protected static Animator Anim(Component unidad)
    {
        // Returns the first Animator on the unit or its children, which for these builders is the
        // model's.
        return unidad.GetComponentInChildren<Animator>();
    }
}
