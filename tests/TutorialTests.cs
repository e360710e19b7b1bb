/*
 * Plays the tutorial controller from its start to the scene switch, checking at each stage which
 * hint is shown, which voice clip plays and which weapon is handed out. Reflection gives every
 * AudioClip field of ControlTuto a clip named after the field, and every texto or diana field an
 * object with a collider, so the tests can assert on clip names directly. The theory runs once per
 * language and expects clip names with the suffix E when idioma is 1.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Job 25: the tutorial from its first frame to the first menu.</summary>
public class TutorialTests : Prueba
{
    [Theory]
    [InlineData(0, "")]
    [InlineData(1, "E")]
    public void TutorialRunsFromHintsAndTargetsToTheFirstMenu(int idioma, string sufijo)
    {
        Batalla();
        Vivo("GameController").GetComponent<SAveManager>().idioma = idioma;
        DisparoPlayer unidad = Unidad();
        Objeto("Movimientos", "Movimientos").AddComponent<Botones>();
        GameObject anteojos = Objeto("Anteojos", "Anteojos");
        GameObject seleccion = Objeto("Seleccion", "seleccion");
        ControlTuto tuto = Objeto("Tutorial").AddComponent<AudioSource>().gameObject.AddComponent<ControlTuto>();
        tuto.player = unidad;
        tuto.particulas = Engine.Prefab("Particulas");
        foreach (FieldInfo campo in typeof(ControlTuto).GetFields())
        {
            if (campo.FieldType == typeof(AudioClip))
            {
                // Each clip is 200 samples at 100 Hz, so it plays for 2 s.
                campo.SetValue(tuto, AudioClip.Create(campo.Name, 200, 1, 100, false));
            }
            else if (campo.Name.StartsWith("texto") || campo.Name.StartsWith("diana"))
            {
                GameObject go = Objeto(campo.Name);
                go.AddComponent<CircleCollider2D>();
                campo.SetValue(tuto, go);
                if (campo.Name.StartsWith("diana"))
                {
                    Diana diana = go.AddComponent<Diana>();
                    diana.controltuto = tuto;
                    // The digit after diana becomes the target's type, so diana1 gets type 1 and
                    // diana5 gets type 5.
                    diana.type = campo.Name[5] - '0';
                }
            }
        }
        GameObject bala = Objeto("Bala", "Bala");
        bala.AddComponent<CircleCollider2D>();
        AudioSource audio = tuto.GetComponent<AudioSource>();

        Engine.Run(1.1f);
        Assert.True(tuto.texto1.activeSelf && !tuto.texto2.activeSelf && !anteojos.activeSelf && !seleccion.activeSelf);
        Assert.Equal("uno" + sufijo, audio.clip.name);
        Assert.True(audio.isPlaying);
        Engine.Run(2f);
        Assert.True(tuto.texto2.activeSelf && !tuto.texto1.activeSelf);
        Assert.Equal("dos" + sufijo, audio.clip.name);
        Engine.Run(6f);
        Assert.True(anteojos.activeSelf);

        // Setting estado to 2 moves the tutorial on to its target stage.
        tuto.estado = 2;
        Engine.Run(1.1f);
        Assert.True(tuto.texto3.activeSelf);
        Assert.Equal("cuatro" + sufijo, audio.clip.name);
        // Hitting the first target with the Bala object grants 100 grenades, shows the grenade
        // button with that count and reveals diana2.
        Engine.Collide(bala, tuto.diana1);
        Engine.Run(0.6f);
        Assert.False(tuto.diana1.activeSelf);
        Assert.Equal("seis" + sufijo, audio.clip.name);
        Assert.Equal(100, unidad.grenadeamount);
        Assert.True(ammo.botngranada.activeSelf);
        Assert.Equal("100", ammo.botngranada.GetComponentInChildren<Text>().text);
        Assert.True(tuto.diana2.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("seis" + sufijo, audio.clip.name);
        Assert.True(seleccion.activeSelf);

        // The collision with diana2 leaves it active, so the later stages are advanced by calling
        // PasarEtapa directly.
        Engine.Collide(bala, tuto.diana2);
        Engine.Run(1f);
        Assert.True(tuto.diana2.activeSelf);
        string[] clips = { "siete", "ocho", "nueve" };
        GameObject[] botones = { ammo.botnmissil, ammo.botnradiomissil, ammo.botnrayo };
        GameObject[] dianas = { tuto.diana2, tuto.diana3, tuto.diana4, tuto.diana5 };
        // Each pass clears one target, shows the next, enables the matching weapon button and
        // plays the next clip.
        for (int i = 0; i < 3; i++)
        {
            dianas[i].GetComponent<Diana>().PasarEtapa();
            Engine.Run(0.6f);
            Assert.False(dianas[i].activeSelf);
            Assert.True(dianas[i + 1].activeSelf);
            Assert.True(botones[i].activeSelf);
            Assert.Equal(clips[i] + sufijo, audio.clip.name);
        }
        Assert.Equal(new[] { 100, 100, 100 }, new[] { unidad.missilamount, unidad.radiomissilamount, unidad.rayoamount });
        Engine.Run(1.5f);
        Assert.False(tuto.texto7.activeSelf);
        Assert.Equal("nueve" + sufijo, audio.clip.name);

        // The last target brings up texto9 and the diez clip; the active scene is still unnamed at
        // 3.9 s and is FirstMenu by 4.1 s.
        tuto.diana5.GetComponent<Diana>().PasarEtapa();
        Engine.Frame();
        Assert.True(tuto.texto9.activeSelf && !tuto.texto8.activeSelf);
        Assert.Equal("diez" + sufijo, audio.clip.name);
        Engine.Run(3.9f);
        Assert.Equal("", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("FirstMenu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
