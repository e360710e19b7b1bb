/*
 * Runs a battle scene through a test engine loop to check how turns are handed between sides, what
 * shots do when they hit, and how the computer unit attacks and speaks. Each test sets up the
 * battle and its units, advances time with Engine.Frame or Engine.Run, and then asserts on the
 * shared turnos object and on animator parameters. Animation events are fired with SendMessage on
 * the animator's object, so the order of those messages stands in for the timeline of a clip.
 * Waits are given as turnos.esperaTurno plus a small margin, so the turn delay that elapses is the
 * one the game itself configures.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>Jobs 2 to 4: turns, shot impact, and the computer unit's attack and voice.</summary>
public class TurnosTests : Prueba
{
    [Fact]
    public void ShotEndsTheTurnTheComputerAttacksAndTheTurnComesBack()
    {
        Batalla();
        DisparoPlayer unidad = Unidad("Player", -10f);
        Enemigo enemigo = Computadora(10f);
        // The starting turn and the grenade button are only checked after one frame has run.
        Engine.Frame();
        Assert.True(unidad.turno);
        Assert.True(turnos.botonGranada.activeSelf);

        // FuncionCorrutina starts a turn change, and corrutinaOn stays true for esperaTurno; the
        // extra 0.1 s lets the wait finish inside this run.
        turnos.FuncionCorrutina();
        Assert.True(turnos.corrutinaOn);
        Engine.Run(turnos.esperaTurno + 0.1f);
        Assert.False(turnos.corrutinaOn);
        Assert.False(unidad.turno);
        Assert.False(turnos.turnPl);
        Assert.False(turnos.botonGranada.activeSelf);
        // Handing the turn to the computer side is expected to set the ataque bool on its
        // animator.
        Assert.True(enemigo.CerdoAnim.GetBool("ataque"));

        GameObject modelo = enemigo.CerdoAnim.gameObject;
        // These two messages replay the attack clip's events in order: the first shows the acorn
        // in the hand, and the second launches it, hides the hand copy and clears ataque.
        modelo.SendMessage("EventSacarArma", 1);
        Assert.True(enemigo.bellotaEnMano.activeSelf);
        modelo.SendMessage("EventDisparo", 1);
        Assert.False(enemigo.bellotaEnMano.activeSelf);
        Assert.False(enemigo.CerdoAnim.GetBool("ataque"));
        GameObject bellota = Vivo("Bellota");
        Assert.True(bellota.GetComponent<DestroyBalls>().esBellota);
        // A negative x velocity sends the acorn from the computer at x = 10 toward the unit at x =
        // -10.
        Assert.True(bellota.GetComponent<Rigidbody2D>().velocity.x < 0f);

        // One acorn hit leaves the unit at 95, and a further esperaTurno returns the turn to the
        // player side with the acorn gone.
        Engine.Collide(bellota, unidad.gameObject);
        Assert.Equal(95f, unidad.vida);
        Engine.Run(turnos.esperaTurno + 0.1f);
        Assert.True(unidad.turno);
        Assert.True(turnos.turnPl);
        Assert.True(turnos.botonGranada.activeSelf);
        Assert.Null(Vivo("Bellota"));
    }

    [Fact]
    public void MultiplayerTurnsAlternateSidesAndASleepingUnitSkipsOnce()
    {
        // Batalla(true) sets up the mode in which all three units are DisparoPlayer, split between
        // the Player and Enemy sides.
        Batalla(true);
        DisparoPlayer p1 = Unidad("Player");
        DisparoPlayer p2 = Unidad("Player");
        DisparoPlayer e1 = Unidad("Enemy");
        Engine.Frame();
        List<DisparoPlayer> orden = new List<DisparoPlayer>();
        for (int i = 0; i < 3; i++)
        {
            turnos.FuncionCorrutina();
            Engine.Run(turnos.esperaTurno + 0.1f);
            // The test records whichever unit holds turno, and turnPl must be true exactly when
            // that unit is not e1.
            orden.Add(e1.turno ? e1 : p1.turno ? p1 : p2);
            Assert.Equal(orden[i] != e1, turnos.turnPl);
            Assert.True(turnos.botonGranada.activeSelf);
        }
        // The order e1, p2, e1 shows that sides alternate and that the player side moves on to its
        // next unit instead of repeating p1.
        Assert.Equal(new[] { e1, p2, e1 }, orden);

        // The change that would reach the sleeping p1 goes to p2 instead and wakes p1, so p1 is
        // skipped only once and the following change goes to e1.
        p1.dormido = true;
        turnos.FuncionCorrutina();
        Engine.Run(turnos.esperaTurno + 0.1f);
        Assert.True(p2.turno);
        Assert.False(p1.dormido);
        turnos.FuncionCorrutina();
        Engine.Run(turnos.esperaTurno + 0.1f);
        Assert.True(e1.turno);
    }

    [Fact]
    public void SleepingComputerUnitSkipsItsAttackAndASecondCallDuringAChangeDoesNothing()
    {
        Batalla();
        DisparoPlayer unidad = Unidad();
        Enemigo enemigo = Computadora();
        Engine.Frame();
        // A sleeping computer unit is expected not to attack; after the change it is awake again
        // and the player has the turn.
        enemigo.dormido = true;
        turnos.FuncionCorrutina();
        Engine.Run(1f);
        // This second call comes 1 s into the running change, and the final state must match a
        // single change, not two stacked ones.
        turnos.FuncionCorrutina();
        Engine.Run(turnos.esperaTurno);
        Assert.False(enemigo.dormido);
        Assert.False(enemigo.CerdoAnim.GetBool("ataque"));
        Assert.True(unidad.turno);
        Assert.False(turnos.corrutinaOn);
    }

    [Fact]
    public void EndTurnButtonPutsTheWeaponAway()
    {
        Batalla();
        DisparoPlayer unidad = Unidad();
        Computadora();
        Engine.Frame();
        // The weapon flag and the arma bool are set by hand so the test can show that BotonTurno
        // clears them at once, before the turn wait has run.
        unidad.armaEnMano = true;
        Anim(unidad).SetBool("arma", true);
        turnos.BotonTurno();
        Assert.False(unidad.armaEnMano);
        Assert.False(Anim(unidad).GetBool("arma"));
        Engine.Run(turnos.esperaTurno + 0.1f);
        Assert.False(turnos.turnPl);
    }

    [Fact]
    public void BulletHitHurtsTheUnitPassesTheTurnAndIsGone()
    {
        Batalla();
        DisparoPlayer unidad = Unidad();
        Engine.Frame();
        // A launched Bala hit leaves the unit at 95, sets Daño and starts a turn change; one frame
        // later the bullet is gone, and within 1 s Daño is cleared.
        GameObject bala = Lanzar(Prefab<DestroyBalls>("Bala"));
        Engine.Collide(bala, unidad.gameObject);
        Assert.Equal(95f, unidad.vida);
        Assert.True(Anim(unidad).GetBool("Daño"));
        Assert.True(turnos.corrutinaOn);
        Engine.Frame();
        Assert.Null(Vivo("Bala"));
        Engine.Run(1f);
        Assert.False(Anim(unidad).GetBool("Daño"));
    }

    [Fact]
    public void EnemyDamageDependsOnCamouflageAndMode()
    {
        Batalla();
        Enemigo visible = Computadora();
        Enemigo oculto = Computadora();
        oculto.Camuflaje = true;
        Engine.Frame();
        DestroyBalls prefab = Prefab<DestroyBalls>();
        Engine.Collide(Lanzar(prefab), visible.gameObject);
        Engine.Collide(Lanzar(prefab), oculto.gameObject);
        Assert.Equal(95f, visible.vida);
        // The visible unit ends at 95 and the camouflaged one at 97.5, and the hit also clears
        // Camuflaje and sets the damage bool.
        Assert.Equal(97.5f, oculto.vida);
        Assert.False(oculto.Camuflaje);
        Assert.True(oculto.CerdoAnim.GetBool("damage"));

        // The scene is reset so the multiplayer case starts fresh; there an Enemy-side
        // DisparoPlayer shows its hit through Daño instead of damage.
        Engine.Reset();
        Batalla(true);
        DisparoPlayer rival = Unidad("Enemy");
        Engine.Frame();
        Engine.Collide(Lanzar(Prefab<DestroyBalls>()), rival.gameObject);
        Assert.Equal(95f, rival.vida);
        Assert.True(Anim(rival).GetBool("Daño"));
    }

    [Fact]
    public void AfterNumChoquesHitsTheShotBurstsOrSoundsAndPastTimeMaxEndsTheTurn()
    {
        Batalla();
        Unidad();
        Computadora();
        GameObject suelo = Suelo();
        DestroyBalls bellota = Prefab<DestroyBalls>("Bellota");
        bellota.esBellota = true;
        bellota.particulas = Engine.Prefab("Particulas");
        bellota.particulas.tag = "Finish";
        DestroyBalls bala = Prefab<DestroyBalls>("Bala");
        bala.esBala = true;
        bala.sonidoBala = Engine.Prefab("Sonido");
        bala.sonidoBala.tag = "Respawn";
        Engine.Frame();
        GameObject tiro = Lanzar(bellota);
        GameObject otro = Lanzar(bala);
        // After three ground hits each, neither shot has burst and no turn change has started yet.
        for (int i = 0; i < 3; i++)
        {
            Engine.Collide(tiro, suelo);
            Engine.Collide(otro, suelo);
        }
        Engine.Frame();
        Assert.Null(Vivo("Finish"));
        Assert.False(turnos.corrutinaOn);
        // The fourth hit makes the acorn leave its particles and the bullet its sound, removes
        // both shots and starts the turn change.
        Engine.Collide(tiro, suelo);
        Engine.Collide(otro, suelo);
        Engine.Frame();
        Assert.NotNull(Vivo("Finish"));
        Assert.NotNull(Vivo("Respawn"));
        Assert.Null(Vivo("Bellota"));
        Assert.Null(Vivo("Bala"));
        Assert.True(turnos.corrutinaOn);

        Engine.Run(turnos.esperaTurno + 0.1f);
        // A shot that never lands keeps the turn open: at 14.5 s nothing has changed, and by 15.1
        // s the time limit has removed the bullet and started the change.
        Lanzar(bala);
        Engine.Run(14.5f);
        Assert.False(turnos.corrutinaOn);
        Engine.Run(0.6f);
        Assert.True(turnos.corrutinaOn);
        Assert.Null(Vivo("Bala"));
        Engine.Run(turnos.esperaTurno + 0.5f);
        Assert.False(turnos.corrutinaOn);
    }

    [Fact]
    public void ComputerEventsResetDamageAndIdlePlaySoundsAndEffects()
    {
        Batalla();
        Unidad();
        Enemigo enemigo = Computadora();
        EventosEnemigos eventos = enemigo.GetComponentInChildren<EventosEnemigos>();
        eventos.prefabPedo = Engine.Prefab("Pedo");
        eventos.prefabPedo.tag = "Finish";
        eventos.posPedo = Objeto("PosPedo").transform;
        eventos.posPedo.position = new Vector3(3f, 4f, 0f);
        Engine.Frame();
        // The damage bool and the idle value are set first so that the events below have something
        // to reset.
        enemigo.CerdoAnim.SetBool("damage", true);
        enemigo.CerdoAnim.SetInteger("idle", 2);
        GameObject modelo = enemigo.CerdoAnim.gameObject;
        // Each event is sent with 0 first, which must change nothing, and then with 1, which
        // clears damage, sets idle to 0, plays damageclip and spawns the Pedo prefab at posPedo.
        modelo.SendMessage("EventoAnim", 0);
        modelo.SendMessage("RestoreIdle", 0);
        modelo.SendMessage("EventSound", 0);
        Assert.True(enemigo.CerdoAnim.GetBool("damage"));
        Assert.Equal(2, enemigo.CerdoAnim.GetInteger("idle"));
        Assert.False(enemigo.source.isPlaying);
        modelo.SendMessage("EventoAnim", 1);
        modelo.SendMessage("RestoreIdle", 1);
        modelo.SendMessage("EventSound", 1);
        modelo.SendMessage("Peerse", 1);
        Assert.False(enemigo.CerdoAnim.GetBool("damage"));
        Assert.Equal(0, enemigo.CerdoAnim.GetInteger("idle"));
        Assert.Same(enemigo.damageclip, enemigo.source.clip);
        Assert.True(enemigo.source.isPlaying);
        Assert.Equal(new Vector3(3f, 4f, 0f), Vivo("Finish").transform.position);
    }

    [Fact]
    public void VoiceClipPlaysInTheSavedLanguageAtItsVolumeBand()
    {
        Batalla();
        Unidad();
        Enemigo enemigo = Computadora();
        EventosEnemigos eventos = enemigo.GetComponentInChildren<EventosEnemigos>();
        eventos.listaVoces = new List<AudioClip>();
        eventos.listaVoces2 = new List<AudioClip>();
        // Ninety clips per language give indexes 0 to 89, which covers every volume band checked
        // below.
        for (int i = 0; i < 90; i++)
        {
            eventos.listaVoces.Add(AudioClip.Create("en" + i, 50, 1, 100, false));
            eventos.listaVoces2.Add(AudioClip.Create("es" + i, 50, 1, 100, false));
        }
        Engine.Frame();
        AudioSource voz = eventos.GetComponent<AudioSource>();
        // Volume depends on the chosen clip's index: 0.35 from 85 up, 0.4 from 27 to 56, and 0.7
        // otherwise, so index 30 plays at 0.4 and index 60 at 0.7.
        for (int vez = 0; vez < 20; vez++)
        {
            eventos.EmpezarHablar(1);
            Engine.Frame();
            int i = eventos.listaVoces.IndexOf(voz.clip);
            Assert.Equal(i >= 85 ? .35f : i >= 27 && i < 57 ? .4f : .7f, voz.volume);
        }
        Assert.True(voz.isPlaying);
        // Each clip is 50 samples at 100 Hz, so it lasts 0.5 s; after 0.6 s the voice has stopped
        // and terminaHablar is set.
        Engine.Run(0.6f);
        Assert.True(eventos.Anim.GetBool("terminaHablar"));
        Assert.False(voz.isPlaying);

        // With idioma set to 1, the voice clip must come from listaVoces2, and this call is
        // expected at volume 0.4.
        Vivo("GameController").GetComponent<SAveManager>().idioma = 1;
        eventos.EmpezarHablar(1);
        Engine.Frame();
        Assert.Contains(voz.clip, eventos.listaVoces2);
        Assert.Equal(.4f, voz.volume);
    }
}
