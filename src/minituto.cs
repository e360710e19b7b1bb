/*
 * Steps through four tutorial images, showing only one at a time. Each call to ChangeImage
 * advances estado and activates the matching image.
 */
using System.Collections.Generic;
using UnityEngine;

public class minituto : MonoBehaviour
{

    public int estado;
	public List<GameObject> imagenes;

    // Use this for initialization
    void Start()
    {
        // Since estado is incremented before it is used, a starting value of 0 makes Start show
        // the first image.
        ChangeImage();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Cycles estado through 1 to 4: from 4 the next call goes to 5 and wraps to 1. Requires at
    /// least four images, each with an ImageIdioma, whose sprite is refreshed after activation.
    /// </summary>
    public void ChangeImage()
    {
        estado += 1;
        if (estado > 4) {
            estado = 1;
        }

        switch (estado) {
            case 1:
                imagenes[0].SetActive(true);
                imagenes[0].GetComponent<ImageIdioma>().CambioRapido();
                imagenes[1].SetActive(false);
                imagenes[2].SetActive(false);
                imagenes[3].SetActive(false);
                break;
            case 2:
                imagenes[0].SetActive(false);
                imagenes[1].SetActive(true);
                imagenes[1].GetComponent<ImageIdioma>().CambioRapido();
                imagenes[2].SetActive(false);
                imagenes[3].SetActive(false);
                break;
            case 3:
                imagenes[0].SetActive(false);
                imagenes[1].SetActive(false);
                imagenes[2].SetActive(true);
                imagenes[2].GetComponent<ImageIdioma>().CambioRapido();
                imagenes[3].SetActive(false);
                break;
            case 4:
                imagenes[0].SetActive(false);
                imagenes[1].SetActive(false);
                imagenes[2].SetActive(false);
                imagenes[3].SetActive(true);
                imagenes[3].GetComponent<ImageIdioma>().CambioRapido();
                break;
        }


    }

}
