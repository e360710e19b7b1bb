/*
 * These tests cover scenery and UI helpers that need little of the battle setup: breakable props
 * and bridges, the crosshair, the touch marker, projectile spin, timed removal, the power meter,
 * camera-facing objects and scrolling background layers. Most build a single component with Con or
 * Objeto, run a few frames and compare transforms, sprites, fill amounts or texture offsets with
 * the values the component should reach. Particle prefabs are tagged so Vivo reveals which burst a
 * breakage spawned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 10 to 17: props and bridges, crosshair, touch marker, spin, timed removal, power
/// meter, facing the camera, background layers.</summary>
public class EscenarioTests : Prueba
{
    /// <summary>
    /// Returns a tagged particle prefab so a test can tell the large burst from the small one by
    /// tag alone.
    /// </summary>
    static GameObject Particulas(string tag)
    {
        GameObject p = Engine.Prefab("Particulas");
        p.tag = tag;
        return p;
    }

    [Fact]
    public void PropShowsItsDamageSpritesThenBurstsAndBridgeGoesThroughItsStages()
    {
        // Prop type 1 reads the second SpriteStore entry, so its list holds the three damage
        // stages; the first entry stays empty.
        List<Sprite> sprites = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() };
        GameObject go = Objeto("Prop");
        go.AddComponent<SpriteRenderer>();
        PolygonCollider2D viejo = go.AddComponent<PolygonCollider2D>();
        Destruible prop = go.AddComponent<Destruible>();
        prop.Rompible = true;
        prop.particulas = Particulas("Finish");
        prop.particulasSmall = Particulas("Respawn");
        Decorados decorado = go.AddComponent<Decorados>();
        decorado.tipo = 1;
        decorado.SpriteStore = new List<Decorados.listasSprite> { new Decorados.listasSprite(), new Decorados.listasSprite { listaInd = sprites } };
        // After start-up the prop must show the first stage and have swapped its polygon collider
        // for a new one to fit that sprite.
        Engine.Run(0.2f);
        Assert.Same(sprites[0], go.GetComponent<SpriteRenderer>().sprite);
        Assert.NotSame(viejo, go.GetComponent<PolygonCollider2D>());
        // Two hits move it to the third sprite.
        go.SendMessage("RecibidoGolpe");
        go.SendMessage("RecibidoGolpe");
        Assert.Same(sprites[2], go.GetComponent<SpriteRenderer>().sprite);
        // The third hit bursts a large prop: only the "Finish" particles appear and Destruible is
        // removed by the next frame.
        go.SendMessage("RecibidoGolpe");
        Engine.Frame();
        Assert.Null(Vivo("Respawn"));
        Assert.NotNull(Vivo("Finish"));
        Assert.True(go.GetComponent<Destruible>() == null);

        // A small prop spawns its small burst only when it is not a reward crate.
        foreach (bool recompensa in new[] { true, false })
        {
            Engine.Reset();
            Destruible chico = Con<Destruible>();
            chico.Rompible = true;
            chico.esSmall = true;
            chico.esrecompensa = recompensa;
            chico.estadoSprites = new List<Sprite>();
            chico.particulasSmall = Particulas("Respawn");
            chico.RecibidoGolpe();
            Engine.Frame();
            Assert.Equal(!recompensa, Vivo("Respawn") != null);
        }

        Engine.Reset();
        // Each hit on the bridge deactivates the first part and leaves only the part for that
        // stage active: the first hit shows part 2, the second part 3.
        GameObject[] partes = { Objeto("1"), Objeto("2"), Objeto("3") };
        puentes puente = Objeto("Puente").AddComponent<puentes>();
        puente.objeto1 = partes[0];
        puente.objeto2 = partes[1];
        puente.objeto3 = partes[2];
        puente.esSmall = true;
        puente.particulasSmall = Particulas("Finish");
        Destruible tramo = puente.gameObject.AddComponent<Destruible>();
        tramo.espuente = true;
        tramo.puenteScript = puente;
        Engine.Frame();
        for (int golpe = 0; golpe < 2; golpe++)
        {
            tramo.RecibidoGolpe();
            Assert.Equal(new[] { false, golpe == 0, golpe == 1 }, System.Array.ConvertAll(partes, p => p.activeSelf));
        }
        // A third hit bursts the small bridge and removes its puentes component.
        tramo.RecibidoGolpe();
        Engine.Frame();
        Assert.NotNull(Vivo("Finish"));
        Assert.True(puente.GetComponent<puentes>() == null);
    }

    [Fact]
    public void CrosshairMovesWhileHeldAndStopsFourUnitsInsideTheCamerasLimits()
    {
        // The camera limits are plus or minus 10, and the crosshair must stop 4 units inside them,
        // at plus or minus 6.
        CamaraSeguimiento cam = Con<CamaraSeguimiento>("MainCamera");
        cam.xMin = -10f;
        cam.xMax = 10f;
        GameObject cruz = Objeto("Cruz", "cross");
        scopescript scope = Con<scopescript>();
        scope.velocity = 5f;
        Engine.Frame();
        // Held left at velocity 5, the cross is near -5 after one second and stops at -6 after two
        // more.
        scope.oaoao();
        Engine.Run(1f);
        Assert.InRange(cruz.transform.position.x, -5.1f, -4.9f);
        Engine.Run(2f);
        Assert.InRange(cruz.transform.position.x, -6.1f, -6f);
        // Releasing left and holding right for four seconds carries it from -6 to its right stop
        // at 6.
        scope.asgag();
        scope.rigth();
        Engine.Run(4f);
        Assert.InRange(cruz.transform.position.x, 6f, 6.1f);
        // rigth2 releases the right button.
        scope.rigth2();
        Assert.False(scope.pointerDown1);
    }

    [Fact]
    public void TouchMarkerReadsTheHeightOnlyWhilePressed()
    {
        // estado must only change while the pointer is held: 0 at the ground height of -3, 1 at
        // height 0, and unchanged once released.
        Batalla();
        puntosColid punto = Con<puntosColid>();
        punto.gameObject.AddComponent<SpriteRenderer>();
        punto.transform.position = new Vector3(0f, -3f, 0f);
        punto.estado = 5;
        Engine.Frame();
        Assert.Equal(5, punto.estado);
        Input.pressed = true;
        Engine.Run(0.1f);
        Assert.Equal(0, punto.estado);
        punto.transform.position = Vector3.zero;
        Engine.Frame();
        Assert.Equal(1, punto.estado);
        Input.pressed = false;
        punto.transform.position = new Vector3(0f, -3f, 0f);
        Engine.Run(0.1f);
        Assert.Equal(1, punto.estado);
    }

    [Fact]
    public void SpinStopsAfterFirstContactAndTimedObjectGoes()
    {
        // Spin only on Z: X rotation stays 0 while Z changes each frame.
        RotacionProyectiles giro = Con<RotacionProyectiles>();
        giro.Z = true;
        GameObject suelo = Suelo();
        giro.gameObject.AddComponent<CircleCollider2D>();
        giro.gameObject.AddComponent<DestroyOnTime>().time = 1f;
        Engine.Frame();
        Quaternion antes = giro.transform.rotation;
        Engine.Frame();
        Assert.NotEqual(antes.z, giro.transform.rotation.z);
        Assert.Equal(0f, giro.transform.rotation.x);
        // After its first contact with the ground the object keeps its rotation even once
        // separated.
        Engine.Collide(giro.gameObject, suelo);
        Engine.Separate(giro.gameObject, suelo);
        antes = giro.transform.rotation;
        Engine.Run(0.5f);
        Assert.Equal(antes, giro.transform.rotation);
        // DestroyOnTime with time 1 keeps the component at 0.5 s and removes it by 1.1 s.
        Assert.True(giro.GetComponent<DestroyOnTime>() != null);
        Engine.Run(0.6f);
        Assert.True(giro.GetComponent<DestroyOnTime>() == null);
    }

    [Fact]
    public void PowerMeterFillsFacingTurnsToCameraAndLayersGetOffsets()
    {
        IndicadorPoer indicador = Con<IndicadorPoer>();
        indicador.Marcador = Con<Image>();
        // fillAmount follows power, and a power of 2 is capped at a full bar of 1.
        indicador.power = 0.3f;
        GameObject cam = Objeto("Camara", "MainCamera");
        cam.transform.position = new Vector3(0f, 0f, -10f);
        LookAtCamara mira = Con<LookAtCamara>();
        // From (10, 0, 0) toward a camera at (0, 0, -10) the direction is (-10, 0, -10), which
        // normalizes to about -0.7071 on x and z.
        mira.transform.position = new Vector3(10f, 0f, 0f);
        FondosTileables fondos = Con<FondosTileables>();
        List<Material> materiales = new List<Material>();
        foreach (string capa in new[] { "FondoTrasero", "FondoMedio", "PrimerPlano", "FondoCuarto" })
        {
            GameObject go = Objeto(capa);
            materiales.Add(go.AddComponent<MeshRenderer>().sharedMaterial = new Material());
            // Each layer object is assigned to the FondosTileables field of the same name.
            typeof(FondosTileables).GetField(capa).SetValue(fondos, go);
        }
        Engine.Frame();
        Assert.Equal(0.3f, indicador.Marcador.fillAmount);
        indicador.power = 2f;
        Engine.Frame();
        Assert.Equal(1f, indicador.Marcador.fillAmount);
        Vector3 hacia = mira.transform.forward;
        Assert.Equal(-0.7071f, hacia.x, 3);
        Assert.Equal(-0.7071f, hacia.z, 3);
        float[] offsets = materiales.ConvertAll(m => m.GetTextureOffset("_MainTex").x).ToArray();
        // The first three layers must scroll with a positive offset, the first two at different
        // rates, while the fourth stays at 0 until CuatroFondos is set and NuevaFaseFondos runs.
        Assert.All(offsets[..3], x => Assert.InRange(x, 0.0001f, 10f));
        Assert.Equal(0f, offsets[3]);
        Assert.NotEqual(offsets[0], offsets[1]);
        fondos.CuatroFondos = true;
        fondos.NuevaFaseFondos();
        Assert.InRange(materiales[3].GetTextureOffset("_MainTex").x, 0.0001f, 10f);
    }
}
