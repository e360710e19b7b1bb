/*
 * These tests drive one grounded unit through MovimientoPlayer's walk and jump calls and check its
 * position, rotation, body velocity and animator flags, along with the camera that follows it. The
 * constructor builds a fresh battle for each test, adds the Botones and MovimientoPlayer pair on a
 * "Movimientos"-tagged object, and lands the unit on the ground before any input. Tests then cover
 * walking and jumping, putting away a held weapon, the cases where input must do nothing, and the
 * other side's unit moving on its turn in multiplayer.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 1: walking and jumping through MovimientoPlayer, DisparoPlayer and the camera.</summary>
public class MovimientoTests : Prueba
{
    DisparoPlayer unidad;
    MovimientoPlayer mover;
    GameObject suelo;

    public MovimientoTests()
    {
        Batalla();
        unidad = Unidad();
        GameObject movimientos = Objeto("Movimientos", "Movimientos");
        movimientos.AddComponent<Botones>();
        mover = movimientos.AddComponent<MovimientoPlayer>();
        suelo = Suelo();
        Engine.Frame();
        // The contact with the ground marks the unit as grounded, which every movement test needs.
        Engine.Collide(unidad.gameObject, suelo);
    }

    [Fact]
    public void WalksFacingItsWayWithTheCameraThenJumps()
    {
        mover.pulsarIZ();
        // Walking left for one second moves the unit to about -4 and turns it to face left, with
        // the camera following to about the same x.
        Engine.Run(1f);
        Assert.InRange(unidad.transform.position.x, -4.1f, -3.9f);
        Assert.NotEqual(0f, unidad.transform.rotation.y);
        Assert.True(Anim(unidad).GetBool("andar"));
        Assert.Equal(0f, Anim(unidad).GetLayerWeight(3));
        Assert.InRange(camara.transform.position.x, -4.1f, -3.8f);
        // Releasing the button stops the walk animation and the camera's movement flag.
        mover.NopulsarIZ();
        Assert.False(Anim(unidad).GetBool("andar"));
        Assert.False(camara.movimiento);

        mover.Salto();
        Assert.True(Anim(unidad).GetBool("salto"));
        // The jump takes off between 0.4 and 0.6 s after Salto, and no sideways push comes before
        // then.
        Engine.Run(0.4f);
        Assert.Equal(0f, unidad.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(0.2f);
        // Facing left, the launch velocity is exactly (-26.25, 43.75).
        Assert.Equal(new Vector2(-26.25f, 43.75f), unidad.GetComponent<Rigidbody2D>().velocity);
        // Leaving and touching the ground again toggle OnGround and clear the jump flag on
        // landing.
        Engine.Separate(unidad.gameObject, suelo);
        Assert.False(unidad.OnGround);
        Engine.Collide(unidad.gameObject, suelo);
        Assert.True(unidad.OnGround);
        Assert.False(Anim(unidad).GetBool("salto"));

        mover.Salto();
        Engine.Run(0.6f);
        Assert.Equal(-26.25f, unidad.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(1.5f);
        // The unit turns to face right, and the test expects its rotation and sideways velocity to
        // read 0 0.6 s after the next jump.
        mover.pulsarDE();
        Engine.Frame();
        mover.Salto();
        Engine.Run(0.6f);
        Assert.Equal(0f, unidad.transform.rotation.y);
        Assert.Equal(0f, unidad.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void WeaponInHandIsPutAwayAndHoldsWalkingForASecond()
    {
        // With a weapon held, the first 0.9 s of walking only put it away, hide the scope and show
        // the timer again; the unit starts moving afterwards and is past x 1 by 1.4 s.
        unidad.armaEnMano = true;
        turnos.Scope.SetActive(true);
        turnos.cronoRender.enabled = false;
        mover.pulsarDE();
        Engine.Run(0.9f);
        Assert.Equal(0f, unidad.transform.position.x);
        Assert.False(unidad.armaEnMano);
        Assert.False(Anim(unidad).GetBool("arma"));
        Assert.False(turnos.Scope.activeSelf);
        Assert.True(turnos.cronoRender.enabled);
        Engine.Run(0.5f);
        Assert.True(unidad.transform.position.x > 1f);
    }

    [Fact]
    public void NothingMovesOffTheGroundOffTurnOrDuringATurnChange()
    {
        Computadora();
        // A second collider touches and is destroyed, then the unit leaves the ground; with no
        // ground under it, walking and jumping must not move it.
        GameObject bala = Suelo();
        Engine.Collide(bala, unidad.gameObject);
        Object.Destroy(bala);
        Engine.Separate(unidad.gameObject, suelo);
        Engine.Frame();
        mover.pulsarDE();
        mover.Salto();
        Engine.Run(1f);
        Assert.Equal(Vector3.zero, unidad.transform.position);

        Engine.Collide(unidad.gameObject, suelo);
        // Once a turn change starts, a jump one second later must do nothing.
        turnos.FuncionCorrutina();
        Engine.Run(1f);
        mover.Salto();
        Assert.Equal(Vector3.zero, unidad.transform.position);

        // By 2.5 s the turn has passed away from the unit, and it must stay still with zero
        // velocity.
        Engine.Run(1.5f);
        Assert.False(unidad.turno);
        Engine.Run(1f);
        Assert.Equal(Vector3.zero, unidad.transform.position);
        Assert.Equal(Vector2.zero, unidad.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void InMultiplayerTheOtherSidesUnitWalksOnItsTurn()
    {
        turnos.Multijugador = true;
        // The rival is placed at x 5 and grounded; after the turn change, input moves it instead
        // of the unit.
        DisparoPlayer rival = Unidad("Enemy", 5f);
        Engine.Collide(rival.gameObject, suelo);
        turnos.FuncionCorrutina();
        Engine.Run(turnos.esperaTurno + 0.1f);
        rival.armaEnMano = true;
        mover.pulsarIZ();
        Engine.Run(1.5f);
        // The rival puts away its weapon and walks left past x 4, while the first unit stays at 0.
        Assert.False(rival.armaEnMano);
        Assert.True(rival.transform.position.x < 4f);
        Assert.Equal(0f, unidad.transform.position.x);
    }
}
