/*
 * Turns a pickup into a random batch of one ammo type for the character whose turn it is. Awake
 * finds the turn system and the ammo manager by tag, then rolls once which of twelve ammo types
 * this pickup holds and whether it holds 1 or 2 units. OnCollisionEnter2D does the rest. It
 * filters the colliding object by tag and by its DisparoPlayer turno flag, marks that ammo type as
 * collected, and adds to or replaces the matching count. It then spawns sound and icon prefabs,
 * asks AmmoAdmin to refresh and destroys thisPrefab. The multiplayer and single-player switch
 * blocks differ only in which tags they accept.
 */
using UnityEngine;

/// <summary>
/// The pickup reacts through OnCollisionEnter2D, a physics collision callback, so it only runs if
/// its collider is not set as a trigger.
/// </summary>
public class Envios : MonoBehaviour
{
    /// <summary>
    /// This is the object destroyed at the end of every case in both switches. Nothing else in this
    /// class removes the pickup, so if this points elsewhere the pickup stays in the scene after
    /// granting ammo.
    /// </summary>
    public GameObject thisPrefab;

    /// <summary>
    /// This prefab is spawned once at the pickup's position on every accepted contact, before the
    /// ammo type is looked at, so every ammo type gets the same sound.
    /// </summary>
    public GameObject sonidoAlegria;

    /// <summary>
    /// The field is public, but Awake overwrites any Inspector assignment with the component on the
    /// object tagged turnos. Only its Multijugador flag is read here.
    /// </summary>
    public SistemaTurnos scriptTurnos;

    /// <summary>
    /// Each ammo type has one icon prefab, and the case that grants it spawns the icon once per
    /// unit at the pickup's position. Pairing by case is 0 Granada, 1 Precision, 2 Rayo, 3 Veneno,
    /// 4 GranExpl, 5 Sedante, 6 Misil, 7 RadioMisil, 8 Napal, 9 Curativa, 10 Refuerzos, 11
    /// Multiple. That is not the order the fields are declared in.
    /// </summary>
    [Header("Iconos")]
    public GameObject Granada;
    public GameObject Precision ;
    public GameObject Veneno;
    public GameObject GranExpl;
    public GameObject Napal;
    public GameObject Curativa;
    public GameObject Refuerzos;
    public GameObject Misil;
    public GameObject RadioMisil;
    public GameObject Multiple;
    public GameObject Rayo;
    public GameObject Sedante;
    /// <summary>
    /// Ammo type index, 0 to 11. It is picked in Awake and stays fixed for this pickup's life, and
    /// each value has a case in both switches.
    /// </summary>
    private int municion;

    /// <summary>
    /// Units granted, 1 or 2, also fixed in Awake. The same value drives the count change and the
    /// number of icons spawned.
    /// </summary>
    private int numerodemuniciones;

    /// <summary>
    /// Like scriptTurnos, Awake replaces this with the component on the object tagged ammoadmin.
    /// Its button objects' activeSelf decides whether a count is added to or replaced, and its
    /// updateammo runs after each grant.
    /// </summary>
    public AmmoAdmin ammoadmin;
    
    /// <summary>
    /// Both lookups finish before any collision can be handled. FindGameObjectWithTag only finds
    /// active objects and returns null when none match, so GetComponent would then throw; the scene
    /// needs both tagged objects active when the pickup wakes.
    /// </summary>
    void Awake()
    {
        scriptTurnos = GameObject.FindGameObjectWithTag("turnos").GetComponent<SistemaTurnos>();
        ammoadmin = GameObject.FindGameObjectWithTag("ammoadmin").GetComponent<AmmoAdmin>();

        // The integer overload excludes its upper bound, so 12 yields 0 to 11, exactly the twelve
        // case labels. Adding a type means raising this bound and adding a case to both switches.
        municion = Random.Range(0, 12);

        // This yields 1 or 2, never 3. Example: a roll of 2 on case 0, with the grenade button
        // active and grenadeamount 4, leaves 6 grenades and spawns two Granada icons.
        numerodemuniciones = Random.Range(1,3);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Runs on each new contact. Nothing happens unless the other object passes the tag check for
    /// the current mode and its DisparoPlayer reports turno true, so a touch outside one's own turn
    /// leaves the pickup in place for later.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // This is read on every collision, not cached at spawn, so a Multijugador change between
        // spawn and contact is honoured.
        if (scriptTurnos.Multijugador)
        {

            // In multiplayer both tags may collect. Any object with either tag must carry
            // DisparoPlayer, because the next line reads turno from it with no null check.
            if (coll.gameObject.tag == "Player" || coll.gameObject.tag == "Enemy")
            {
                // Only the character whose turn it is collects. The component is fetched again in
                // every statement below rather than kept in a local.
                if(coll.gameObject.GetComponent<DisparoPlayer>().turno){
                    // The sound prefab is spawned with identity rotation before the switch, so it
                    // plays whatever the type.
                    Instantiate(sonidoAlegria, transform.position, Quaternion.identity);
                    // municion always equals one of the twelve labels, so every accepted contact
                    // grants ammo and ends in destruction.
                    switch (municion)
                    {
                        // Grenades. The collected flag is set to true on every pickup and nothing
                        // here sets it back.
                        case 0:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaRecogidas = true;

                            // With the grenade button active the units are added to the current
                            // count; with it inactive the count is replaced, whatever it held.
                            // Example: grenadeamount 3 and a roll of 2 gives 5 when active and 2
                            // when inactive.
                            if (ammoadmin.botngranada.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = numerodemuniciones;
                            }

                            // The loop runs numerodemuniciones times, so one icon appears per
                            // unit picked up.
                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Granada, transform.position, Quaternion.identity);
                            }
                            // This runs after the flag and count are written, so AmmoAdmin is
                            // handed the updated DisparoPlayer. The activeSelf test above reads
                            // the button state from before this refresh.
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            // Unity defers Destroy until after the current update loop, so the
                            // break below still runs. Only this one case executes per contact.
                            Destroy(thisPrefab);
                            break;

                        // Precision grenades use the same pattern, keyed on botnprecision and
                        // precisionamount.
                        case 1:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaPrecisionRecogida = true;

                            // Example: precisionamount 0 with the button inactive and a roll of 1
                            // sets the count to 1 and spawns one Precision icon.
                            if (ammoadmin.botnprecision.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Precision, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 2 sets RayoReocida and rayoamount, checks botnrayo and spawns Rayo
                        // icons.
                        case 2:
                            coll.gameObject.GetComponent<DisparoPlayer>().RayoReocida = true;

                            // Example: rayoamount 2 with botnrayo active and a roll of 1 gives 3.
                            if (ammoadmin.botnrayo.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Rayo, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 3 grants venenoamount, checked against botnveneno. With the button
                        // active and venenoamount 1, a roll of 2 gives 3 and two Veneno icons.
                        case 3:
                            coll.gameObject.GetComponent<DisparoPlayer>().VenenoRecogido = true;

                            if (ammoadmin.botnveneno.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Veneno, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 4 is keyed on botgranadaFuerte and granadafuerteamount, and its
                        // icon is GranExpl.
                        case 4:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaFuerteRecogida = true;

                            // Example: granadafuerteamount 5 with this button inactive and a roll
                            // of 2 becomes 2, not 7.
                            if (ammoadmin.botgranadaFuerte.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(GranExpl, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 5 sets SedanteRecogida and sedanteamount against botnsedante,
                        // spawning Sedante icons.
                        case 5:
                            coll.gameObject.GetComponent<DisparoPlayer>().SedanteRecogida = true;

                            if (ammoadmin.botnsedante.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Sedante, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;
                        // Case 6 grants missilamount, keyed on botnmissil, with Misil icons.
                        case 6:
                            coll.gameObject.GetComponent<DisparoPlayer>().MisilRecogido = true;

                            // Example: missilamount 1 with botnmissil active and a roll of 1 gives
                            // 2.
                            if (ammoadmin.botnmissil.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Misil, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 7 uses botnradiomissil and radiomissilamount, with RadioMisil
                        // icons.
                        case 7:
                            coll.gameObject.GetComponent<DisparoPlayer>().RadioMisilRecogido = true;

                            if (ammoadmin.botnradiomissil.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(RadioMisil, transform.position, Quaternion.identity);
                            }

                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 8 sets NapalRecogido and napalmamount, checked against botnnapalm,
                        // with Napal icons.
                        case 8:
                            coll.gameObject.GetComponent<DisparoPlayer>().NapalRecogido = true;

                            if (ammoadmin.botnnapalm.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Napal, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 9 grants curacionamount, keyed on botncuracion, and spawns Curativa
                        // icons.
                        case 9:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaCurativaRecogida = true;

                            // Example: curacionamount 0 with botncuracion active and a roll of 2
                            // gives 2, the same result an inactive button would give.
                            if (ammoadmin.botncuracion.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Curativa, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 10 pairs RefuerzosRecogidos with paintamount, the botnpintura
                        // button and the Refuerzos icon. Keep these four together if any of them
                        // is renamed.
                        case 10:
                            coll.gameObject.GetComponent<DisparoPlayer>().RefuerzosRecogidos = true;

                            if (ammoadmin.botnpintura.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Refuerzos, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 11 sets MultipleRecogida and multipleamount against botnmultiple,
                        // spawning Multiple icons.
                        case 11:
                            coll.gameObject.GetComponent<DisparoPlayer>().MultipleRecogida = true;

                            if (ammoadmin.botnmultiple.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Multiple, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;
                    }
                }
            }
        }
        else
        {
            // Outside multiplayer only Player-tagged objects collect. An Enemy touching the pickup
            // does nothing and leaves it for the player.
            if (coll.gameObject.tag == "Player"){
                // As in multiplayer, the pickup waits until the player's turno is true before
                // granting anything.
                if(coll.gameObject.GetComponent<DisparoPlayer>().turno){
                    Instantiate(sonidoAlegria, transform.position, Quaternion.identity);
                    // This switch repeats the multiplayer one case for case, so a change to either
                    // must be made in the other as well.
                    switch (municion)
                    {
                        case 0:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaRecogidas = true;

                            // Example: grenadeamount 2 with botngranada active and a roll of 1
                            // gives 3; if inactive, it gives 1.
                            if (ammoadmin.botngranada.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().grenadeamount = numerodemuniciones;
                            }

                            // Spawns 1 or 2 icons, one per unit granted.
                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Granada, transform.position, Quaternion.identity);
                            }
                            // The refresh follows the count change so AmmoAdmin is handed the
                            // updated DisparoPlayer.
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Precision grenades, single-player path: botnprecision decides between
                        // adding and replacing precisionamount.
                        case 1:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaPrecisionRecogida = true;

                            if (ammoadmin.botnprecision.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().precisionamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Precision, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 2 sets rayoamount; with botnrayo inactive, a stored 4 and a roll of
                        // 2 leave 2.
                        case 2:
                            coll.gameObject.GetComponent<DisparoPlayer>().RayoReocida = true;

                            if (ammoadmin.botnrayo.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().rayoamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Rayo, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 3 handles Veneno through botnveneno and venenoamount.
                        case 3:
                            coll.gameObject.GetComponent<DisparoPlayer>().VenenoRecogido = true;

                            if (ammoadmin.botnveneno.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().venenoamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Veneno, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 4 is keyed on botgranadaFuerte; granadafuerteamount 1 with it
                        // active and a roll of 2 gives 3.
                        case 4:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaFuerteRecogida = true;

                            if (ammoadmin.botgranadaFuerte.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().granadafuerteamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(GranExpl, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 5 handles Sedante through botnsedante and sedanteamount.
                        case 5:
                            coll.gameObject.GetComponent<DisparoPlayer>().SedanteRecogida = true;

                            if (ammoadmin.botnsedante.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().sedanteamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Sedante, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;
                        // Case 6 handles Misil; with botnmissil active and missilamount 0, a roll
                        // of 2 gives 2.
                        case 6:
                            coll.gameObject.GetComponent<DisparoPlayer>().MisilRecogido = true;

                            if (ammoadmin.botnmissil.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().missilamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Misil, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 7 handles RadioMisil via botnradiomissil and radiomissilamount.
                        case 7:
                            coll.gameObject.GetComponent<DisparoPlayer>().RadioMisilRecogido = true;

                            if (ammoadmin.botnradiomissil.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().radiomissilamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(RadioMisil, transform.position, Quaternion.identity);
                            }

                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 8 handles Napal via botnnapalm and napalmamount.
                        case 8:
                            coll.gameObject.GetComponent<DisparoPlayer>().NapalRecogido = true;

                            if (ammoadmin.botnnapalm.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().napalmamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Napal, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 9 handles Curativa via botncuracion and curacionamount.
                        case 9:
                            coll.gameObject.GetComponent<DisparoPlayer>().GranadaCurativaRecogida = true;

                            if (ammoadmin.botncuracion.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().curacionamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Curativa, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 10 again pairs RefuerzosRecogidos with paintamount and botnpintura.
                        case 10:
                            coll.gameObject.GetComponent<DisparoPlayer>().RefuerzosRecogidos = true;

                            if (ammoadmin.botnpintura.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().paintamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Refuerzos, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;

                        // Case 11 handles Multiple via botnmultiple and multipleamount, the last
                        // of the twelve labels drawn in Awake.
                        case 11:
                            coll.gameObject.GetComponent<DisparoPlayer>().MultipleRecogida = true;

                            if (ammoadmin.botnmultiple.activeSelf)
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount += numerodemuniciones;
                            }
                            else
                            {
                                coll.gameObject.GetComponent<DisparoPlayer>().multipleamount = numerodemuniciones;
                            }

                            for (int i = 0; i < numerodemuniciones; i++)
                            {
                                Instantiate(Multiple, transform.position, Quaternion.identity);
                            }
                            ammoadmin.updateammo(coll.gameObject.GetComponent<DisparoPlayer>());
                            Destroy(thisPrefab);
                            break;
                    }
                }
            }
        }
    }
}
