/*
 * These tests drive the menus and the save file across scene loads: SAveManager writes datos.dat
 * and a fresh SAveManager after Engine.Reset reads it back. Partida uses that round trip to leave
 * a saved level, colour and language for the menu under test. The intro, main menu, mission grid,
 * medal and help images are then checked through the scene name or build index that loads, the
 * URLs recorded on Application and the sprite and colour each element ends with.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenusTests : Prueba
{
    [Fact]
    public void SaveThenLoadInTheNextScene()
    {
        // A fresh SAveManager without a save file starts at level 1 with the first name "John".
        SAveManager save = Con<SAveManager>("GameController");
        Engine.Frame();
        Assert.Equal(1, save.currentlevel);
        Assert.Equal("John", save.name1);
        save.currentlevel = 4;
        save.color = 2;
        save.idioma = 1;
        save.player3Esp = 9;
        save.name2 = "Ana";
        // Guardar must write exactly two lines to datos.dat in the persistent data path.
        save.Guardar();
        Assert.Equal(2, File.ReadAllLines(Path.Combine(Application.persistentDataPath, "datos.dat")).Length);

        // The reset stands for a scene change; the new SAveManager must load every saved value and
        // keep the default "Steve" for the fourth name.
        Engine.Reset();
        SAveManager next = Con<SAveManager>("GameController");
        Engine.Frame();
        Assert.Equal(4, next.currentlevel);
        Assert.Equal(2, next.color);
        Assert.Equal(1, next.idioma);
        Assert.Equal(9, next.player3Esp);
        Assert.Equal("Ana", next.name2);
        Assert.Equal("Steve", next.name4);
    }
}

public class MenuJobsTests : Prueba
{
    /// <summary>A save left by an earlier scene, and the new scene's SAveManager.</summary>
    static void Partida(int nivel, int color, int idioma)
    {
        SAveManager save = Con<SAveManager>("GameController");
        Engine.Frame();
        save.currentlevel = nivel;
        save.color = color;
        save.idioma = idioma;
        save.Guardar();
        Engine.Reset();
        Con<SAveManager>("GameController");
    }

    static string Escena()
    {
        return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void IntroTurnsTheAnimatorOnThenLoadsTheFirstMenu()
    {
        WelteNia intro = Objeto("Intro").AddComponent<AudioSource>().gameObject.AddComponent<Animator>().gameObject.AddComponent<WelteNia>();
        intro.sound1 = AudioClip.Create("1", 1, 1, 1, false);
        intro.anim = intro.GetComponent<Animator>();
        intro.anim.enabled = false;
        // The animator must stay off until about 1 s and be on by 1.1 s.
        Engine.Run(0.9f);
        Assert.False(intro.anim.enabled);
        Engine.Run(0.2f);
        Assert.True(intro.anim.enabled);
        // The animation events Evento2 and Evento1 stop the audio and load sound1 into it.
        intro.gameObject.SendMessage("Evento2", 0);
        Assert.False(intro.audio.isPlaying);
        intro.gameObject.SendMessage("Evento1", 1);
        Assert.Same(intro.sound1, intro.audio.clip);
        // The first menu loads between 3.9 and 4.1 s after the intro starts.
        Engine.Run(2.8f);
        Assert.Equal("", Escena());
        Engine.Run(0.2f);
        Assert.Equal("FirstMenu", Escena());
    }

    [Fact]
    public void MainMenuButtonsLoadScenesOpenAddressesAndQuit()
    {
        MenuScript menu = Con<MenuScript>();
        menu.Loading = Objeto("Loading");
        menu.anim = Con<Animator>();
        menu.anim.enabled = false;
        menu.audio = Con<AudioSource>();
        menu.seleccionColor = Objeto("Color");
        Engine.Frame();
        Assert.False(menu.Loading.activeSelf);
        // tutorial shows the loading screen at once and loads the Tutorial scene one frame later.
        menu.tutorial();
        Assert.True(menu.Loading.activeSelf);
        Engine.Frame();
        Assert.Equal("Tutorial", Escena());

        Engine.Reset();
        menu = Con<MenuScript>();
        menu.Loading = Objeto("Loading");
        menu.anim = Con<Animator>();
        menu.audio = Con<AudioSource>();
        menu.seleccionColor = Objeto("Color");
        Engine.Frame();
        // CambiartoUpgrade starts the animator and the sound and hides colour selection, then
        // loads the upgrade menu between 1.4 and 1.6 s.
        menu.CambiartoUpgrade();
        Assert.True(menu.anim.enabled && menu.audio.isPlaying && !menu.seleccionColor.activeSelf);
        Engine.Run(1.4f);
        Assert.Equal("", Escena());
        // Two addresses are opened in call order, rating page first, and quitting is only
        // requested.
        menu.OpenFacebookPage();
        menu.ValoraEsteJuego();
        menu.CerrarJuego();
        Engine.Run(0.2f);
        Assert.Equal("UpgradeMenu", Escena());
        Assert.Equal(2, Application.openedURLs.Count);
        Assert.StartsWith("market://", Application.openedURLs[0]);
        Assert.Equal("https://www.facebook.com/DorvaVex", Application.openedURLs[1]);
        Assert.True(Application.quitRequested);
    }

    /// <summary>
    /// Builds a mission screen for a save at the given level and colour: an EventSystem for clicks,
    /// a camera, a loading canvas, and six buttons each with an Image and a child Text.
    /// </summary>
    MisionControl Misiones(int nivel, int color)
    {
        Partida(nivel, color, 0);
        Con<EventSystem>();
        MisionControl control = Objeto("Misiones").AddComponent<AudioSource>().gameObject.AddComponent<MisionControl>();
        control.canvasLoading = Objeto("Loading");
        control.camara = Con<CamMove>();
        for (int i = 0; i < 6; i++)
        {
            GameObject boton = Objeto("Mision", "Untagged", control.transform);
            boton.AddComponent<Image>();
            boton.AddComponent<Button>();
            Objeto("Text", "Untagged", boton.transform).AddComponent<Text>();
        }
        Engine.Frame();
        return control;
    }

    [Fact]
    public void UnlockedMissionButtonsAreNumberedColouredAndLoadTheirMission()
    {
        Button[] botones = Misiones(3, 1).GetComponentsInChildren<Button>();
        // At level 3 the first three buttons are renamed 1 to 3; locked ones keep their name but
        // their text still carries their number, 6 for the last.
        Assert.Equal(new[] { "1", "2", "3", "Mision", "Mision", "Mision" }, System.Array.ConvertAll(botones, b => b.name));
        Assert.Equal("6", botones[5].GetComponentInChildren<Text>().text);
        // Unlocked buttons take the saved colour, blue for colour 1; locked ones stay white.
        Assert.Equal((Color)new Color32(47, 109, 255, 255), botones[2].image.color);
        Assert.Equal(Color.white, botones[3].image.color);
        CamMove camara = botones[0].transform.parent.GetComponent<MisionControl>().camara;
        // A locked button must load nothing even after a second.
        Engine.Click(botones[4]);
        Engine.Run(1f);
        Assert.Equal(-1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        // The second button starts the camera animation, moving it to positive z by 0.3 s, and
        // loads build index 3 by 0.7 s.
        Engine.Click(botones[1]);
        Engine.Run(0.3f);
        Assert.True(camara.animamosCamara);
        Assert.True(camara.transform.position.z > 0f);
        Engine.Run(0.4f);
        Assert.Equal(3, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);

        Engine.Reset();
        // At level 5 the first button opens a store address instead of loading a scene.
        Engine.Click(Misiones(5, 4).GetComponentsInChildren<Button>()[0]);
        Engine.Run(1f);
        Assert.Equal(-1, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("play.google.com", Application.openedURLs[0]);

        Color32[] colores = { new Color32(236, 102, 102, 255), new Color32(47, 109, 255, 255), new Color32(111, 199, 112, 255),
            new Color32(171, 182, 195, 255), new Color32(255, 222, 14, 255) };
        // Each saved colour index from 0 to 4 must give the first button the matching colour in
        // this table.
        for (int c = 0; c < 5; c++)
        {
            Engine.Reset();
            Assert.Equal((Color)colores[c], Misiones(1, c).GetComponentInChildren<Button>().image.color);
        }
    }

    [Fact]
    public void MedalEasesToItsDestinationAndGoes()
    {
        MedalsUpgrade medalla = Con<MedalsUpgrade>();
        medalla.posDestino = Objeto("Destino").transform;
        medalla.posDestino.position = new Vector3(10f, 0f, 0f);
        Engine.Frame();
        // After one frame the medal is already near x 1.2 on its way toward 10.
        Assert.InRange(medalla.transform.position.x, 1.19f, 1.21f);
        // It must still exist at 0.2 s and be destroyed by 0.4 s.
        Engine.Run(0.2f);
        Assert.False(medalla == null);
        Engine.Run(0.2f);
        Assert.True(medalla == null);
    }

    [Fact]
    public void LanguageAndHelpImagesFollowTheSavedLanguage()
    {
        // Language 1 is saved, so the help images must show their espanol sprites.
        Partida(1, 0, 1);
        minituto ayuda = Con<minituto>();
        ayuda.imagenes = new List<GameObject>();
        Sprite anterior = new Sprite();
        for (int i = 0; i < 4; i++)
        {
            Image image = Objeto("Ayuda" + i).AddComponent<Image>();
            image.sprite = anterior;
            ImageIdioma idioma = image.gameObject.AddComponent<ImageIdioma>();
            idioma.ingles = new Sprite();
            idioma.espanol = new Sprite();
            image.gameObject.SetActive(false);
            ayuda.imagenes.Add(image.gameObject);
        }
        Engine.Frame();
        // Only the first help image is shown at start, and three ChangeImage calls reach the
        // fourth.
        Assert.Equal(new[] { true, false, false, false }, ayuda.imagenes.ConvertAll(g => g.activeSelf));
        Assert.Same(ayuda.imagenes[0].GetComponent<ImageIdioma>().espanol, ayuda.imagenes[0].GetComponent<Image>().sprite);
        for (int i = 0; i < 3; i++)
        {
            ayuda.ChangeImage();
        }
        Assert.True(ayuda.imagenes[3].activeSelf);
        Assert.Same(ayuda.imagenes[3].GetComponent<ImageIdioma>().espanol, ayuda.imagenes[3].GetComponent<Image>().sprite);
        // A fourth call wraps back to the first image.
        ayuda.ChangeImage();
        Assert.Equal(new[] { true, false, false, false }, ayuda.imagenes.ConvertAll(g => g.activeSelf));

        ImageIdioma imagen = ayuda.imagenes[0].GetComponent<ImageIdioma>();
        // Language 0 switches to the English sprite at once; language 2 leaves the sprite as it
        // was.
        imagen.savemanager.idioma = 0;
        imagen.CambioRapido();
        Assert.Same(imagen.ingles, imagen.GetComponent<Image>().sprite);
        imagen.savemanager.idioma = 2;
        imagen.GetComponent<Image>().sprite = anterior;
        imagen.CambioRapido();
        Assert.Same(anterior, imagen.GetComponent<Image>().sprite);
    }
}
