using System.IO;
using UnityEngine;
using Xunit;

public class MenusTests : Prueba
{
    [Fact]
    public void SaveThenLoadInTheNextScene()
    {
        SAveManager save = Con<SAveManager>("GameController");
        Engine.Frame();
        Assert.Equal(1, save.currentlevel);
        Assert.Equal("John", save.name1);
        save.currentlevel = 4;
        save.color = 2;
        save.idioma = 1;
        save.player3Esp = 9;
        save.name2 = "Ana";
        save.Guardar();
        Assert.Equal(2, File.ReadAllLines(Path.Combine(Application.persistentDataPath, "datos.dat")).Length);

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
