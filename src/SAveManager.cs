/*
 * Holds game progress (medals, level, color, idioma, eight player values and four names) in public
 * fields and stores it in datos.dat under persistentDataPath as two JSON lines. The first line is
 * an objetoguardado and the second a nombresguardado. Awake builds the path and calls Cargar, and
 * if the file exists it copies the loaded objects into the fields. Guardar packs the current
 * fields into new objects and overwrites the file, so fields must be updated before it is called.
 */
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;



public class SAveManager: MonoBehaviour
{

    

    /// <summary>
    /// Set in Awake; Guardar and Cargar rely on it being set first.
    /// </summary>
    string rutaarchivo;

    public int medals;
    public int currentlevel;
    public int color;
    public int idioma;

    public int player1;
    public int player1Esp;
    public int player2;
    public int player2Esp;
    public int player3;
    public int player3Esp;
    public int player4;
    public int player4Esp;

    objetoguardado objt;
    nombresguardado names;

    /// <summary>
    /// These defaults stay in place when no save file exists.
    /// </summary>
    public string name1 = "John";
    public string name2 = "Donald";
    public string name3 = "Charles";
    public string name4 = "Steve";


    void Awake()
    {
      
        rutaarchivo = Application.persistentDataPath + "/datos.dat";
        Debug.Log(Application.persistentDataPath);



        // Cargar only fills objt and names; the copy into the public fields happens below.
        Cargar();
        if (File.Exists(rutaarchivo))
        {
            medals = objt.medals;
            currentlevel = objt.currentlevel;
            player1 = objt.player1;
            player1Esp = objt.player1Esp;
            player2 = objt.player2;
            player2Esp = objt.player2Esp;
            player3 = objt.player3;
            player3Esp = objt.player3Esp;
            player4 = objt.player4;
            player4Esp = objt.player4Esp;
            color = objt.color;
            idioma = objt.idioma;

            name1 = names.name1;
            name2 = names.name2;
            name3 = names.name3;
            name4 = names.name4;
            }



    }

    private void Start()
    {
        // Resets the time scale to 1 whatever value earlier code left in it.
        Time.timeScale = 1;
    }






    public void Guardar()
    {
        
        // Arguments follow the constructor's order, four player values then four Esp values, not
        // the interleaved field order.
        objt = new objetoguardado(player1, player2, player3, player4, player1Esp,  player2Esp,  player3Esp, player4Esp, medals, currentlevel, color, idioma);
        names = new nombresguardado(name1, name2, name3, name4);

        // CreateText replaces any existing file; the two lines must stay in the order Cargar reads
        // them.
        StreamWriter file = File.CreateText(rutaarchivo);
        file.WriteLine(JsonUtility.ToJson(objt));
        file.WriteLine(JsonUtility.ToJson(names));

        file.Close();
    }

    public void Cargar()
    {


        if (File.Exists(rutaarchivo))
        {

            using StreamReader file = File.OpenText(rutaarchivo);
            objt = JsonUtility.FromJson<objetoguardado>(file.ReadLine());
            // When the second parse yields null, the names currently in the fields are kept.
            names = JsonUtility.FromJson<nombresguardado>(file.ReadLine()) ?? new nombresguardado(name1, name2, name3, name4);



        }
        else
        {
         
                // Without a file only currentlevel changes, to 1; every other field keeps its
                // inspector value.
                currentlevel = 1;
            }
        }
    }
        
    





    
            




    






/// <summary>
/// Serializable so JsonUtility writes and reads its public int fields as one JSON object.
/// </summary>
[System.Serializable]
public class objetoguardado
{
    public int player1;
    public int player1Esp;
    public int player2;
    public int player2Esp;
    public int player3;
    public int player3Esp;
    public int player4;
    public int player4Esp;
   
    public int medals;
    public int currentlevel;
    public int color;
    public int idioma;

    /// <summary>
    /// Parameters take the four player values first, then the four Esp values.
    /// </summary>
    public objetoguardado(int player1, int player2,int player3,int player4, int player1Esp, int player2Esp, int player3Esp, int player4Esp, int medals, int currentlevel, int color, int idioma)
    {
        this.player1 = player1;
        this.player1Esp = player1Esp;
        this.player2 = player2;
        this.player2Esp = player2Esp;
        this.player3 = player3;
        this.player3Esp = player3Esp;
        this.player4 = player4;
        this.player4Esp = player4Esp;
        this.medals = medals;
        this.currentlevel = currentlevel;
        this.color = color;
        this.idioma = idioma;

    }



}
/// <summary>
/// The field initializers are overwritten by the constructor, so they only hold when JsonUtility
/// fills the object from JSON without these fields.
/// </summary>
[System.Serializable]
public class nombresguardado
{
    public string name1 = "John";
    public string name2 = "Donald";
    public string name3 = "Charles";
    public string name4 = "Steve";



    public nombresguardado(string name1, string name2, string name3, string name4)
    {
        this.name1 = name1;
        this.name2 = name2;
        this.name3 = name3;
        this.name4 = name4;

       

    }



}
