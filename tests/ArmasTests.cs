/*
 * These tests fire each special weapon and supply drop through the shared battle builders in
 * Prueba and check what the hit leaves behind: health, sleep and damage animator flags, spawned
 * effects found by tag, camera focus and the turn system's coroutine flag. Effects are tagged
 * "Finish" or "Respawn" so that Vivo can tell whether they were spawned. Engine.Run and
 * Engine.Frame move the clock, and the time windows asserted between them bound when a projectile
 * dies or a turn change begins. Each test seeds the builders in the order Batalla, then units,
 * then prefabs, because Unidad and Computadora add to lists that Batalla creates.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 5 to 9: sedative dart, healing shrapnel, radio missile, supply crates, airdrop.</summary>
public class ArmasTests : Prueba
{
    [Fact]
    public void DartPutsTheUnitToSleepOrEndsTheTurnUnhit()
    {
        // Single-player battle, so the dart is tried against a player unit, a computer unit, and
        // later an Enemy-tagged unit once multiplayer is switched on.
        Batalla();
        DisparoPlayer unidad = Unidad();
        Enemigo enemigo = Computadora();
        // The dart prefab is tagged "Bala" so the test can check when it is gone; its snore effect
        // is tagged "Finish" so its spawn can be detected.
        Sedante dardo = Prefab<Sedante>("Bala");
        dardo.pop = AudioClip.Create("pop", 10, 1, 100, false);
        dardo.Ronquido = Engine.Prefab("Ronquido");
        dardo.Ronquido.tag = "Finish";
        // One frame lets the prefab's and the units' start-up code run before anything is
        // launched.
        Engine.Frame();
        GameObject tiro = Lanzar(dardo);
        // A hit on a player unit must put it to sleep, leave its health at 98, set the "Daño"
        // animator flag, play the dart's sound, disable its collider, spawn the snore effect and
        // start the turn coroutine, all within the collision call.
        Engine.Collide(tiro, unidad.gameObject);
        Assert.True(unidad.dormido);
        Assert.Equal(98f, unidad.vida);
        Assert.True(Anim(unidad).GetBool("Daño"));
        Assert.True(tiro.GetComponent<AudioSource>().isPlaying);
        Assert.False(tiro.GetComponent<CircleCollider2D>().enabled);
        Assert.NotNull(Vivo("Finish"));
        Assert.True(turnos.corrutinaOn);
        // The dart that hit must be removed within 0.3 s.
        Engine.Run(0.3f);
        Assert.Null(Vivo("Bala"));

        // The computer unit reacts through Enemigo instead, with its own "damage" animator flag,
        // but ends with the same sleep state and health of 98.
        Engine.Collide(Lanzar(dardo), enemigo.gameObject);
        Assert.True(enemigo.dormido);
        Assert.Equal(98f, enemigo.vida);
        Assert.True(enemigo.CerdoAnim.GetBool("damage"));

        // Three seconds pass so the turn coroutine from the previous hits has ended before the
        // next check.
        Engine.Run(3f);
        Lanzar(dardo);
        // A dart that hits nothing must not end the turn at 5.9 s after launch but must have ended
        // it by 6.3 s, and it must be gone by then.
        Engine.Run(5.9f);
        Assert.False(turnos.corrutinaOn);
        Engine.Run(0.4f);
        Assert.True(turnos.corrutinaOn);
        Assert.Null(Vivo("Bala"));

        // With multiplayer on, an Enemy-tagged DisparoPlayer is the other side's unit and must be
        // hit like a player unit, not like a computer one.
        turnos.Multijugador = true;
        DisparoPlayer rival = Unidad("Enemy");
        Engine.Collide(Lanzar(dardo), rival.gameObject);
        Assert.True(rival.dormido);
        Assert.Equal(98f, rival.vida);
        Assert.True(Anim(rival).GetBool("Daño"));
    }

    [Fact]
    public void ShrapnelFliesUpToASideAndHealsTheFirstUnitItTouches()
    {
        // Multiplayer from the start, so both sides have DisparoPlayer units that the shrapnel can
        // heal.
        Batalla(true);
        DisparoPlayer unidad = Unidad();
        DisparoPlayer rival = Unidad("Enemy");
        MetrallaSanacion metralla = Prefab<MetrallaSanacion>("Bala");
        Engine.Frame();
        // Ten launches sample the random launch velocity; every one must rise at 4 or more and
        // move sideways at 4 or more in either direction.
        for (int i = 0; i < 10; i++)
        {
            Vector2 v = Lanzar(metralla).GetComponent<Rigidbody2D>().velocity;
            Assert.True(v.y >= 4f && System.Math.Abs(v.x) >= 4f);
        }
        // Unhit shrapnel must still exist at 3.9 s and be gone by 4.1 s.
        Engine.Run(3.9f);
        Assert.NotNull(Vivo("Bala"));
        Engine.Run(0.2f);
        Assert.Null(Vivo("Bala"));

        // Each side's unit must end at health 105 after one piece, and the camera must follow the
        // last unit healed.
        Engine.Collide(Lanzar(metralla), unidad.gameObject);
        Engine.Collide(Lanzar(metralla), rival.gameObject);
        Assert.Equal(105f, unidad.vida);
        Assert.Equal(105f, rival.vida);
        Assert.Same(rival.transform, camara.target);
        Assert.True(camara.movimiento);
        // Switching multiplayer off lets a computer unit be added and healed to the same 105.
        turnos.Multijugador = false;
        Enemigo enemigo = Computadora();
        Engine.Collide(Lanzar(metralla), enemigo.gameObject);
        Assert.Equal(105f, enemigo.vida);
    }

    [Fact]
    public void MissileFliesTurnsOnClicksIsHarmlessAtFirstAndExplodesOrTimesOut()
    {
        Batalla();
        Unidad();
        Computadora();
        Button arriba = Con<Button>("rotarup");
        Button abajo = Con<Button>("rotardown");
        RadioMisil misil = Prefab<RadioMisil>("Bala");
        // autoprefab points at the prefab itself, as the missile's own field expects.
        misil.autoprefab = misil.gameObject;
        misil.bulletSpeed = 6f;
        misil.exploefx = Engine.Prefab("Explosion");
        misil.exploefx.tag = "Finish";
        Engine.Frame();
        // Spawned rotated 30 degrees at the origin; at speed 6 it covers 2.4 units in 0.4 s, and
        // the expected window matches 2.4 times cos 30 (about 2.08) and sin 30 (1.2), both
        // negative, so it flies against its local right axis.
        GameObject tiro = Object.Instantiate(misil.gameObject, Vector3.zero, Quaternion.Euler(0f, 0f, 30f));
        Engine.Run(0.4f);
        Assert.InRange(tiro.transform.position.x, -2.2f, -1.95f);
        Assert.InRange(tiro.transform.position.y, -1.3f, -1.1f);
        // Up, up, down: the later slope check expects a 20-degree heading, so these clicks must
        // turn the missile 10 degrees net from its starting 30.
        Engine.Click(arriba);
        Engine.Click(arriba);
        Engine.Click(abajo);
        // A ground hit this early must not explode.
        Engine.Collide(tiro, Suelo());
        Assert.Null(Vivo("Finish"));

        Vector3 antes = tiro.transform.position;
        Engine.Run(0.2f);
        Vector3 paso = tiro.transform.position - antes;
        // The step over 0.2 s must have a slope of tan 20 degrees, to three decimals.
        Assert.Equal(System.Math.Tan(System.Math.PI / 9), paso.y / paso.x, 3);
        // Touching the enemy must now explode, hide the up button and leave the heading at 20
        // degrees even after a click on the hidden button.
        Engine.Collide(tiro, Vivo("Enemy"));
        Assert.NotNull(Vivo("Finish"));
        Assert.False(arriba.gameObject.activeSelf);
        Engine.Click(arriba);
        Assert.Equal(Quaternion.Euler(0f, 0f, 20f).z, tiro.transform.rotation.z, 5);
        // By the next frame the missile is gone and no turn change has started.
        Engine.Frame();
        Assert.Null(Vivo("Bala"));
        Assert.False(turnos.corrutinaOn);

        // The buttons are shown again so the second missile starts from the same UI state.
        arriba.gameObject.SetActive(true);
        abajo.gameObject.SetActive(true);
        Lanzar(misil);
        // A missile that touches nothing must be gone by 8.5 s and must have started the turn
        // change.
        Engine.Run(8.5f);
        Assert.Null(Vivo("Bala"));
        Assert.True(turnos.corrutinaOn);
    }

    /// <summary>
    /// Every pickup icon shares one "Finish"-tagged prefab and the joy sound is tagged "Respawn",
    /// so either spawn can be found by tag whatever ammo is chosen.
    /// </summary>
    GameObject PrefabCaja()
    {
        Envios caja = Prefab<Envios>("caja");
        caja.thisPrefab = caja.gameObject;
        caja.sonidoAlegria = Engine.Prefab("Alegria");
        caja.sonidoAlegria.tag = "Respawn";
        GameObject icono = Engine.Prefab("Icono");
        icono.tag = "Finish";
        caja.Granada = caja.Precision = caja.Veneno = caja.GranExpl = caja.Napal = caja.Curativa = icono;
        caja.Refuerzos = caja.Misil = caja.RadioMisil = caja.Multiple = caja.Rayo = caja.Sedante = icono;
        return caja.gameObject;
    }

    /// <summary>
    /// Sums all twelve ammo counters, so a pickup shows as a change of the total whatever type the
    /// crate picks.
    /// </summary>
    int Municiones(DisparoPlayer u)
    {
        return u.grenadeamount + u.precisionamount + u.rayoamount + u.venenoamount + u.granadafuerteamount + u.sedanteamount
            + u.missilamount + u.radiomissilamount + u.napalmamount + u.curacionamount + u.paintamount + u.multipleamount;
    }

    [Fact]
    public void CrateFallsOverTheTimerAndTheUnitOnTurnCollectsIt()
    {
        Batalla();
        DisparoPlayer unidad = Unidad();
        // The crate is expected to drop from above the timer's renderer, which sits at y 5.
        turnos.cronoRender.transform.position = new Vector3(0f, 5f, 0f);
        MunicionesRefuerzo refuerzo = Con<MunicionesRefuerzo>();
        refuerzo.paratesteo = true;
        // paratesteo is set on MunicionesRefuerzo before the clock runs; the crate is expected
        // between 2.9 and 3.1 s.
        refuerzo.prefabCaja = PrefabCaja();
        Engine.Run(2.9f);
        Assert.Null(Vivo("caja"));
        Engine.Run(0.2f);
        GameObject caja = Vivo("caja");
        // The crate starts at height 40 and inside x of -28 to 28, two units within the camera
        // limits of plus or minus 30.
        Assert.Equal(40f, caja.transform.position.y);
        Assert.InRange(caja.transform.position.x, -28f, 28f);

        // A unit whose turn it is not must leave the crate; the same unit collects it once turno
        // is set.
        unidad.turno = false;
        Engine.Collide(caja, unidad.gameObject);
        Assert.Equal(0, Municiones(unidad));
        unidad.turno = true;
        Engine.Collide(caja, unidad.gameObject);
        // A unit starting with no ammo gains 1 or 2, and exactly one ammo button text shows the
        // new total.
        Assert.InRange(Municiones(unidad), 1, 2);
        Assert.Single(ammo.GetComponentsInChildren<Text>());
        Assert.Equal("" + Municiones(unidad), ammo.GetComponentInChildren<Text>().text);
        Assert.NotNull(Vivo("Finish"));
        Assert.NotNull(Vivo("Respawn"));
        // The collected crate is removed by the next frame.
        Engine.Frame();
        Assert.Null(Vivo("caja"));
    }

    [Fact]
    public void CrateAddsToAShownCountSetsAHiddenOneAndBothSidesCollectInMultiplayer()
    {
        // Both sides start at 3 of each of the twelve types, a total of 36.
        Batalla(true);
        DisparoPlayer unidad = Unidad();
        DisparoPlayer rival = Unidad("Enemy");
        GameObject caja = PrefabCaja();
        foreach (DisparoPlayer u in new[] { unidad, rival })
        {
            u.grenadeamount = u.precisionamount = u.rayoamount = u.venenoamount = u.granadafuerteamount = u.sedanteamount = 3;
            u.missilamount = u.radiomissilamount = u.napalmamount = u.curacionamount = u.paintamount = u.multipleamount = 3;
        }
        // Only the rival has every collected flag set, so its types are all shown and the unit's
        // are all hidden.
        rival.GranadaRecogidas = rival.GranadaPrecisionRecogida = rival.RayoReocida = rival.VenenoRecogido = rival.GranadaFuerteRecogida = true;
        rival.SedanteRecogida = rival.MisilRecogido = rival.RadioMisilRecogido = rival.NapalRecogido = rival.GranadaCurativaRecogida = true;
        rival.RefuerzosRecogidos = rival.MultipleRecogida = true;
        Engine.Frame();
        // For the unit, one hidden type is set to 1 or 2 instead of raised: 11 times 3 plus 1 or 2
        // gives 34 to 35.
        Engine.Collide(Lanzar(caja.transform), unidad.gameObject);
        Assert.InRange(Municiones(unidad), 34, 35);

        // Passing the turn and waiting out esperaTurno gives the rival's side the turn before it
        // collects.
        turnos.BotonTurno();
        Engine.Run(turnos.esperaTurno + 0.1f);
        Engine.Collide(Lanzar(caja.transform), rival.gameObject);
        // For the rival, a shown type is raised by 1 or 2: 36 plus 1 or 2 gives 37 to 38.
        Assert.InRange(Municiones(rival), 37, 38);
    }

    [Fact]
    public void AirdropDropsTheRayOrANewUnitAndStopsAiming()
    {
        Batalla();
        DisparoPlayer unidad = Unidad();
        // The airdrop's ray effect is tagged "Finish"; the unit prefab mirrors what Unidad builds,
        // with ScriptCerdo and an Animator on its model child.
        croosScript caja = Prefab<croosScript>();
        caja.rayo = Engine.Prefab("Rayo");
        caja.rayo.tag = "Finish";
        caja.sonidoAlegria = Engine.Prefab("Alegria");
        GameObject nuevo = Engine.Prefab("Player");
        nuevo.tag = "Player";
        Objeto("Modelo", "Untagged", nuevo.transform).AddComponent<ScriptCerdo>().gameObject.AddComponent<Animator>();
        nuevo.AddComponent<DisparoPlayer>();
        caja.playerPrefab = nuevo;
        Engine.Frame();
        unidad.armaEnMano = true;
        turnos.Scope.SetActive(true);
        // caerayo with rayoOplayer unset must drop the ray, put the unit's weapon away and hide
        // the scope.
        Lanzar(caja).GetComponent<croosScript>().caerayo();
        Assert.NotNull(Vivo("Finish"));
        Assert.False(unidad.armaEnMano);
        Assert.False(turnos.Scope.activeSelf);

        // The grenade button is hidden first so the test can see the new unit's arrival turn it
        // back on.
        turnos.botonGranada.SetActive(false);
        caja.rayoOplayer = true;
        // With rayoOplayer set, a second unit joins players at height 15, gets its ScriptCerdo
        // reference, and takes the camera.
        Lanzar(caja).GetComponent<croosScript>().caerayo();
        Assert.Equal(2, turnos.players.Count);
        Assert.NotNull(turnos.players[1].GetComponent<DisparoPlayer>().scriptcerdo);
        Assert.Equal(15f, turnos.players[1].transform.position.y);
        Assert.Same(turnos.players[1].transform, camara.target);
        Assert.True(turnos.botonGranada.activeSelf);
    }
}
