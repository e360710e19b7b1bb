// The shortest host for one single-player battle. It builds the scene in code from the game's own
// classes, tagged as they look each other up, with blank placeholders for art and sound; then it runs
// frames on the engine stand-in and does only what the engine and the player would do.
using System;
using UnityEngine;
using UnityEngine.UI;

// Every object is built through this helper so that its tag gets set. The scripts find each other
// by tag in Awake: DisparoPlayer and Enemigo look up "turnos", and SistemaTurnos looks up
// "ammoadmin". Without the tag, those lookups have nothing to take a component from.
GameObject Objeto(string name, string tag = "Untagged", Transform parent = null)
{
    GameObject go = new GameObject(name);
    go.tag = tag;
    go.transform.SetParent(parent);
    return go;
}

Objeto("GameController", "GameController").AddComponent<SAveManager>();

SistemaTurnos turnos = Objeto("Turnos", "turnos").AddComponent<SistemaTurnos>();
GameObject crono = Objeto("Crono", "crono");
// These references are set before the first frame because SistemaTurnos.Start gives the first turn
// through DarTurno, which calls SetActive on Scope and on each of the five buttons.
turnos.cronoRender = crono.AddComponent<MeshRenderer>();
turnos.Scope = Objeto("Scope");
turnos.botonRayo1 = Objeto("BotonRayo1");
turnos.botonRayo2 = Objeto("BotonRayo2");
turnos.botonGranada = Objeto("BotonGranada");
turnos.botonUp = Objeto("BotonUp");
turnos.botonDown = Objeto("BotonDown");

AmmoAdmin ammo = Objeto("AmmoAdmin", "ammoadmin").AddComponent<AmmoAdmin>();
// Each public GameObject field of AmmoAdmin gets a button with a Text child, because updateammo
// reaches every one of them through MostrarBoton on that same first turn.
foreach (System.Reflection.FieldInfo campo in typeof(AmmoAdmin).GetFields())
{
    if (campo.FieldType != typeof(GameObject))
    {
        continue;
    }
    GameObject boton = Objeto(campo.Name, "Untagged", ammo.transform);
    Objeto("Text", "Untagged", boton.transform).AddComponent<Text>();
    campo.SetValue(ammo, boton);
}

CamaraSeguimiento camara = Objeto("Main Camera", "MainCamera").AddComponent<CamaraSeguimiento>();
camara.xMin = -30f;
camara.xMax = 30f;

GameObject movimientos = Objeto("Movimientos", "Movimientos");
movimientos.AddComponent<Botones>();
MovimientoPlayer mover = movimientos.AddComponent<MovimientoPlayer>();

GameObject suelo = Objeto("Suelo");
// The ground sits below the unit (y -3 against 0). DisparoPlayer.OnCollisionEnter2D checks this
// before it counts a contact as ground.
suelo.transform.position = new Vector3(0f, -3f, 0f);
suelo.AddComponent<PolygonCollider2D>();

// The players' unit, with its model.
GameObject cerdo = Objeto("Player", "Player");
cerdo.transform.position = new Vector3(-10f, 0f, 0f);
DisparoPlayer unidad = cerdo.AddComponent<DisparoPlayer>();
cerdo.AddComponent<Rigidbody2D>();
cerdo.AddComponent<CircleCollider2D>();
// The model is a child because DisparoPlayer.Awake looks up ScriptCerdo among its children and
// takes the Animator beside it.
GameObject modelo = Objeto("Modelo", "Untagged", cerdo.transform);
modelo.AddComponent<Animator>();
modelo.AddComponent<ScriptCerdo>();
turnos.players = new System.Collections.Generic.List<GameObject> { cerdo };

// The prefabs that the weapons and the computer unit instantiate.
GameObject particulas = Engine.Prefab("Particulas");
GameObject sonidoBala = Engine.Prefab("SonidoBala");
GameObject bala = Engine.Prefab("Bala");
bala.tag = "Bala";
DestroyBalls disparo = bala.AddComponent<DestroyBalls>();
disparo.esBala = true;
disparo.sonidoBala = sonidoBala;
bala.AddComponent<Rigidbody2D>();
bala.AddComponent<CircleCollider2D>();
GameObject bellota = Engine.Prefab("Bellota");
bellota.tag = "Bellota";
DestroyBalls disparoBellota = bellota.AddComponent<DestroyBalls>();
disparoBellota.esBellota = true;
disparoBellota.particulas = particulas;
bellota.AddComponent<Rigidbody2D>();
bellota.AddComponent<CircleCollider2D>();

// The computer's unit: its model holds the Animator whose events EventosEnemigos receives.
GameObject enemigo = Objeto("Enemy", "Enemy");
enemigo.transform.position = new Vector3(12f, 0f, 0f);
Enemigo scriptEnemigo = enemigo.AddComponent<Enemigo>();
enemigo.AddComponent<AudioSource>();
enemigo.AddComponent<CircleCollider2D>();
// 22050 samples at 44100 a second give a silent clip 0.5 s long.
scriptEnemigo.damageclip = AudioClip.Create("damage", 22050, 1, 44100, false);
scriptEnemigo.prefabBellota = bellota;
GameObject modeloEnemigo = Objeto("ModeloEnemigo", "Untagged", enemigo.transform);
modeloEnemigo.AddComponent<Animator>();
modeloEnemigo.AddComponent<AudioSource>();
EventosEnemigos eventos = modeloEnemigo.AddComponent<EventosEnemigos>();
eventos.ScriptEnemigo = scriptEnemigo;
scriptEnemigo.bellotaEnMano = Objeto("Bellota en mano", "Untagged", modeloEnemigo.transform);
scriptEnemigo.bellotaEnMano.transform.position = new Vector3(11f, 1f, 0f);
turnos.enemigos = new System.Collections.Generic.List<GameObject> { enemigo };

void Estado(string que)
{
    Console.WriteLine("{0,-38} player {1} vida {2} turno {3} | enemy vida {4} | turn: {5}", que,
        cerdo.transform.position, unidad.vida, unidad.turno, scriptEnemigo.vida, turnos.turnPl ? "players" : "computer");
}

// The first frame wakes every object built so far. Start then hands the turn to the players:
// indicePlayer goes from -1 to 0, so the one unit gets turno.
Engine.Frame();
Engine.Collide(cerdo, suelo);
Estado("Start, on the ground");

mover.pulsarDE();
Engine.Run(1f);
mover.NopulsarDE();
Estado("Held the right button 1 s");

mover.Salto();
Engine.Run(0.6f);
Engine.Separate(cerdo, suelo);
// Separate ends the only contact, so the unit's ground list is empty and OnGround prints false.
Console.WriteLine("Jump: velocity {0}, on ground {1}", cerdo.GetComponent<Rigidbody2D>().velocity, unidad.OnGround);
Engine.Collide(cerdo, suelo);
Estado("Landed");

GameObject tiro = UnityEngine.Object.Instantiate(bala, cerdo.transform.position + Vector3.up, Quaternion.identity);
Engine.Frame();
Engine.Collide(tiro, enemigo);
Estado("Shot hit the computer's unit");

Engine.Run(turnos.esperaTurno + 0.1f);
Estado("Turn passed");
Console.WriteLine("Computer attacks: {0}", modeloEnemigo.GetComponent<Animator>().GetBool("ataque"));

// No animation plays here, so the attack animation's two events are sent to the model by hand.
modeloEnemigo.SendMessage("EventSacarArma", 1);
modeloEnemigo.SendMessage("EventDisparo", 1);
Engine.Frame();
GameObject acorn = GameObject.FindGameObjectWithTag("Bellota");
Console.WriteLine("Acorn thrown from {0} with velocity {1}", acorn.transform.position, acorn.GetComponent<Rigidbody2D>().velocity);
Engine.Collide(acorn, cerdo);
Estado("Acorn hit the players' unit");

// With one unit on the players' side, DarTurno(true) takes indicePlayer from 0 to (0 + 1) % 1 = 0,
// so the same unit gets the turn back.
Engine.Run(turnos.esperaTurno + 0.1f);
Estado("Turn came back");
