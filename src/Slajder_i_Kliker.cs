/*
 * Runs a horizontally scrolling strip of buttons from the primary pointer, telling taps from drags
 * and settling the strip on whole steps after release. Update raycasts from HUDCamera into physics
 * colliders, so the buttons, the background and both arrows need colliders. The strip moves by
 * changing the local x of objekat_koji_se_pomera, and taps are matched against children of
 * parent_od_dugmica. Setuj_Vrednosti must run first, from OnEnable or from Zadnja_pozicija
 * depending on setujSamVrednost, to set the bounds.
 */
using UnityEngine;
using System.Collections;

public class Slajder_i_Kliker : MonoBehaviour
{
    /// <summary>
    /// Sve dugmice zadrzati na dnu scene u skladu sa hijerarhijom levo - desno. Kraj je baziran na broju dugmica.
    /// </summary>
    public Transform strelicaLevoKategorije;
    public Transform strelicaDesnoKategorije;


    public Transform objekat_koji_se_pomera;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;

    private bool pustena_animacija_dugmeta = false;
    Transform transform_koji_se_animira;

    public Camera HUDCamera;
    public Transform InterfejsSkripta;

    /// <summary>
    /// Set when an arrow is pressed; on release the arrow tap counts only if the ray hits this same
    /// transform.
    /// </summary>
    Transform temp_transform;

    /// <summary>
    /// Makes the step rounding run once per swipe: it is cleared on a swipe release and set once
    /// the coasting target has been rounded.
    /// </summary>
    bool prosao_kroz_petlju;
    /// <summary>
    /// Grid spacing, in local x, of the rest positions; Setuj_Vrednosti sets it to 1.
    /// </summary>
    float korak;
    /// <summary>
    /// Lowest and highest x the strip may rest at; the rounding counts whole steps from these ends.
    /// </summary>
    float levo_kraj;
    float desno_kraj;

    /// <summary>
    /// Coasting speed below which the release target gets rounded to a step.
    /// </summary>
    float granicna_brzina = 2f;


    /// <summary>
    /// Rounding direction used when the speed is exactly zero; it becomes true after a release with
    /// negative speed and false after one with positive speed.
    /// </summary>
    bool prethodno_isao_na_desno = true;



    float razlika_po_x;
    float razlika_po_y;
    /// <summary>
    /// Per-frame change in x; set from the drag lag on release or to ±1 by the arrows, then reduced
    /// by 10% each coasting frame.
    /// </summary>
    float brzina_kretanja;
    /// <summary>
    /// Distance, in world units on either axis, that the pointer may move before a press stops
    /// counting as a tap.
    /// </summary>
    float granica_za_klik = 0.2f;
    /// <summary>
    /// Start x applied by Setuj_Vrednosti; the default 1.5 equals the right end, and
    /// Zadnja_pozicija replaces it.
    /// </summary>
    float zadnja_zabelezena_pozicija = 1.5f;



    /// <summary>
    /// State flags: a held press on the strip, coasting after release, and a press that may still
    /// become a tap; an arrow press sets only the tap flag.
    /// </summary>
    bool bool_prst_dole;
    bool bool_prst_gore;
    bool potencijalni_klik;


    Vector3 pocetna_pozicija_misa;
    Vector3 trenutna_pozicija_misa;

    /// <summary>
    /// Object position when the press began; dragging adds the pointer's x offset to it.
    /// </summary>
    Vector3 pocetna_pozicija_objekta_koji_se_pomera;
    /// <summary>
    /// Drag target that the object eases toward while held; on release its gap to the object
    /// becomes the swipe speed.
    /// </summary>
    Vector3 trenutna_pozicija_objekta_koji_se_pomera;
    /// <summary>
    /// Where the object settles while coasting; it is rounded onto the grid and finally copied into
    /// the position.
    /// </summary>
    Vector3 krajnja_pozicija_objekta_koji_se_pomera;
    Vector3 temp_pozicija_misa;

    Vector3 granica_pozicije;

    /// <summary>
    /// When true, setup waits for Zadnja_pozicija instead of running in OnEnable.
    /// </summary>
    public bool setujSamVrednost;

    void Prst_Dole_Na_Dugme(int indeks)
    {
    }

    void Prst_Gore_Dugme()
    {
    }

    public void Dugme_Selektovano(int indeks)
    {
    }

    public void Deselektuj_Sve_Dugmice()
    {
    }



    void Klik_na_dole_na_dugme(Transform dugme)
    {
        
        transform_koji_se_animira = dugme;
        temp_transform = dugme;
    }

    /// <summary>
    /// Logs the tapped child's index and clears all selections.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta)
    {
        Debug.Log("Kliknuto dugme sa indeksom : " + indeks_dugmeta);
        Deselektuj_Sve_Dugmice();
    }
    void Kliknuto_OK()
    {
        Deselektuj_Sve_Dugmice();
    }
    void Kliknuto_Back()
    {
        Deselektuj_Sve_Dugmice();
    }
    void Kliknuto_Unlock()
    {
    }
    void Kliknuto_Get_It_Sivo()
    {

    }
    void Kliknuto_Get_It_Zeleno()
    {
    }
    /// <summary>
    /// Aims the coasting target one unit lower in x than the current position and starts coasting
    /// with speed -1; the left arrow below mirrors this with +1.
    /// </summary>
    void KliknutoDesnoKategorije()
    {
        brzina_kretanja = -1;
        krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;

        bool_prst_gore = true;
        potencijalni_klik = false;
        StopCoroutine("CekajKlik");
        StartCoroutine("CekajKlik");
    }
    void KliknutoLevoKategorije()
    {
        brzina_kretanja = 1;
        krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;

        bool_prst_gore = true;
        potencijalni_klik = false;
        StopCoroutine("CekajKlik");
        StartCoroutine("CekajKlik");
    }

    IEnumerator CekajKlik()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Stores the start x; with setujSamVrednost set, this call also runs the setup using the
    /// current child count.
    /// </summary>
    public void Zadnja_pozicija(float poz_x)
    {
        zadnja_zabelezena_pozicija = poz_x;
        if (setujSamVrednost)
        {
            Setuj_Vrednosti(parent_od_dugmica.childCount);
        }
    }

    /// <summary>
    /// Without setujSamVrednost, the bounds are recomputed from the child count every time the
    /// object is enabled.
    /// </summary>
    void OnEnable()
    {
        if (!setujSamVrednost)
        {
            Setuj_Vrednosti(parent_od_dugmica.childCount);
        }
    }

    /// <summary>
    /// The left end is 5.5 minus the item count, e.g. 10 children give -4.5, so the strip rests at
    /// -4.5 through 1.5 in steps of 1. With 4 children both ends are 1.5, and with fewer the left
    /// end lies above the right.
    /// </summary>
    void Setuj_Vrednosti(int broj_elemenata)
    {
        korak = 1;
        levo_kraj = -broj_elemenata + 5.5f;
        Debug.Log("br elemenata = " + broj_elemenata);
        Debug.Log("Levi kraj = " + levo_kraj);
        desno_kraj = 1.5f;


        objekat_koji_se_pomera.localPosition = new Vector3(zadnja_zabelezena_pozicija,
objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);

        // All three tracked positions start equal to the placed position, so no old drag target or
        // coasting target carries over.
        trenutna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,
            objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        pocetna_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,
            objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
        krajnja_pozicija_objekta_koji_se_pomera = new Vector3(objekat_koji_se_pomera.localPosition.x,
            objekat_koji_se_pomera.localPosition.y, objekat_koji_se_pomera.localPosition.z);
    }
    // Update is called once per frame
 

    void Update()
    {


        // Press: find out whether the ray hit a strip button, the background or an arrow.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit rh;
            if (Physics.Raycast(ray, out rh))
            {
                StopCoroutine("CekajKlik");
                
                
                    
                    // The extra pass, at index childCount, checks the background collider instead
                    // of a child.
                    for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                    {

                        if (i < parent_od_dugmica.childCount)
                        {
                            if (rh.transform == parent_od_dugmica.GetChild(i))
                            {
                                // A press while the strip is still coasting only stops it and
                                // starts a drag; it cannot become a tap.
                                if (bool_prst_gore == false)
                                {
                                    potencijalni_klik = true;
                                    Prst_Dole_Na_Dugme(i);
                                }
                                bool_prst_dole = true;
                                bool_prst_gore = false;
                                // Pointer and strip positions are captured so the hold branch can
                                // move the strip by the pointer's offset.
                                pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
                                trenutna_pozicija_misa = pocetna_pozicija_misa;
                                trenutna_pozicija_objekta_koji_se_pomera = new Vector3(
                                     objekat_koji_se_pomera.localPosition.x,
                                     objekat_koji_se_pomera.localPosition.y,
                                     objekat_koji_se_pomera.localPosition.z);
                                pocetna_pozicija_objekta_koji_se_pomera = new Vector3(
                                    objekat_koji_se_pomera.localPosition.x,
                                      objekat_koji_se_pomera.localPosition.y,
                                       objekat_koji_se_pomera.localPosition.z);
                                razlika_po_x = 0;
                                razlika_po_y = 0;
                            }


                        }
                        else
                        {
                            // The background starts a drag just as a button does, but reports no
                            // button press.
                            if (rh.transform == pozadina_za_kliktanje)
                            {
                                if (bool_prst_gore == false)
                                {
                                    potencijalni_klik = true;
                                }
                                bool_prst_dole = true;
                                bool_prst_gore = false;
                                pocetna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
                                trenutna_pozicija_misa = pocetna_pozicija_misa;
                                trenutna_pozicija_objekta_koji_se_pomera = new Vector3(
                                    objekat_koji_se_pomera.localPosition.x,
                                     objekat_koji_se_pomera.localPosition.y,
                                      objekat_koji_se_pomera.localPosition.z);
                                pocetna_pozicija_objekta_koji_se_pomera = new Vector3(
                                    objekat_koji_se_pomera.localPosition.x,
                                     objekat_koji_se_pomera.localPosition.y,
                                      objekat_koji_se_pomera.localPosition.z);
                                razlika_po_x = 0;
                                razlika_po_y = 0;
                            }

                        }
                    }

                





                // Arrow presses never drag the strip; they only mark a tap, which is confirmed on
                // release.
                if (rh.transform == strelicaLevoKategorije)
                {
                    bool_prst_dole = false;
                    bool_prst_gore = false;
                    potencijalni_klik = true;
                    Klik_na_dole_na_dugme(strelicaLevoKategorije);
                }
                else if (rh.transform == strelicaDesnoKategorije)
                {
                    bool_prst_dole = false;
                    bool_prst_gore = false;
                    potencijalni_klik = true;
                    Klik_na_dole_na_dugme(strelicaDesnoKategorije);
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            

            Prst_Gore_Dugme();
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }


            // A press on the strip that never moved past the tap limit reports the child still
            // under the pointer, and the strip then settles by coasting.
            if (bool_prst_dole == true && potencijalni_klik == true) //Potencijalni klik
            {
                bool_prst_dole = false;
                bool_prst_gore = true;
                Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit rh;
                if (Physics.Raycast(ray, out rh))
                {
                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {
                        if (i < parent_od_dugmica.childCount && rh.transform == parent_od_dugmica.GetChild(i))
                        {

                            Kliknuto_Dugme(i);

                        }

                    }
                    
                }

            }
            else if (bool_prst_dole == true) //simple swipe
            {
                // A swipe: speed is 5% of how far the object lags behind the drag target, divided
                // by the last frame's time, e.g. 0.05 * 0.1 / 0.02 = 0.25.
                prosao_kroz_petlju = false;
                brzina_kretanja = 0.05f * (trenutna_pozicija_objekta_koji_se_pomera.x - objekat_koji_se_pomera.localPosition.x) / Time.deltaTime;
                bool_prst_dole = false;
                bool_prst_gore = true;
                //Proverava dali je premasio granice dozvoljenog pomeranja
                if (objekat_koji_se_pomera.localPosition.x < levo_kraj)
                {

                    // Released past an end: aim back at that end with a small speed pointing
                    // inward.
                    krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
                    brzina_kretanja = 0.1f;
                }
                else if (objekat_koji_se_pomera.localPosition.x > desno_kraj)
                {

                  
                    krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
                    brzina_kretanja = -0.1f;
                }
                else
                {
                    // Inside the range the target is the current x plus one frame's speed; the
                    // coasting branch rounds it to a step later.
                    krajnja_pozicija_objekta_koji_se_pomera.x = objekat_koji_se_pomera.localPosition.x + brzina_kretanja;
                    

                }
                // Records the direction used when rounding at exactly zero speed.
                if (brzina_kretanja > 0)
                {
                    prethodno_isao_na_desno = false;

                }
                else if (brzina_kretanja < 0)
                {
                    prethodno_isao_na_desno = true;
                }
            }
            else if (potencijalni_klik == true)
            {
                
                // Arrow tap: it fires only if the release hits the same arrow that was pressed.
                Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
                RaycastHit rh;
                if (Physics.Raycast(ray, out rh))
                {
                    if (rh.transform == temp_transform)
                    {
                        if (rh.transform == strelicaLevoKategorije)
                        {
                            KliknutoLevoKategorije();
                        }
                        else if (rh.transform == strelicaDesnoKategorije)
                        {
                            KliknutoDesnoKategorije();
                        }
                    }
                }

            }

        }
        else if (bool_prst_dole) //Prst se drzi na ekranu
        {
            // Hold: measure the pointer's offset from the press point in world units.
            trenutna_pozicija_misa = HUDCamera.ScreenToWorldPoint(Input.mousePosition);
            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
            if (potencijalni_klik == true)
            {
                // Moving more than 0.2 on either axis turns the tap into a drag.
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                {
                    Debug.Log("a ovde a je li bre");
                    potencijalni_klik = false;

                    Prst_Gore_Dugme();
                }
            }
            if (!potencijalni_klik)
            {
                Debug.Log("a ovde a je li bre 2");
                // Drag target equals the press-time object x plus the pointer offset. Once it
                // would pass an end by more than 0.25, it is pulled to 0.1 past that end, e.g.
                // with the left end at -4.5, -4.8 becomes -4.6.
                trenutna_pozicija_objekta_koji_se_pomera.x = razlika_po_x + pocetna_pozicija_objekta_koji_se_pomera.x;
                if (trenutna_pozicija_objekta_koji_se_pomera.x < levo_kraj - 0.25f)
                    trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.1f;
                if (trenutna_pozicija_objekta_koji_se_pomera.x > desno_kraj + 0.25f)
                    trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.1f;
                // Closing 10% of the gap each frame gives the drag a slight lag, which the release
                // turns into speed.
                objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, trenutna_pozicija_objekta_koji_se_pomera, 0.1f);
            }
        }
        else if (bool_prst_gore)
        {
            // Coasting: speed drops by 10% and the object closes 17% of the gap to its target each
            // frame.
            brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.1f);
            objekat_koji_se_pomera.localPosition = Vector3.Lerp(objekat_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.17f);

            // Below speed 2, the target is rounded once, and only while it lies strictly between
            // the ends.
            if ((Mathf.Abs(brzina_kretanja) < granicna_brzina) && prosao_kroz_petlju == false && krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj && krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj)
            {



                // Rounds in the direction of motion. Positive speed moves the target up to the
                // next grid point counted from the left end; negative speed moves it down to the
                // next one counted from the right end. With ends -4.5 and 1.5 and a target of
                // -1.3, this gives -0.5 or -1.5.
                if (Mathf.Abs(brzina_kretanja) > 0.2f)
                {
                    int brojac = 0;

                    if (brzina_kretanja > 0)
                    {
                        while (krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + brojac * korak)
                            brojac++;
                        krajnja_pozicija_objekta_koji_se_pomera.x = brojac * korak + levo_kraj;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;

                    }
                    else if (brzina_kretanja < 0)
                    {


                        while (krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - brojac * korak)
                            brojac++;
                        krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - brojac * korak;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;

                    }
                }
                else
                {

                    // Near zero, the direction comes from the speed's sign or, at exactly zero,
                    // from the last recorded direction. The speed is set to ±1.5, so it takes
                    // several frames to fall below the stop check.
                    int brojac = 0;
                    if (brzina_kretanja > 0 || (brzina_kretanja == 0 && !prethodno_isao_na_desno))
                    {

                        brzina_kretanja = 1.5f;
                        while (krajnja_pozicija_objekta_koji_se_pomera.x > levo_kraj + brojac * korak)
                            brojac++;
                        krajnja_pozicija_objekta_koji_se_pomera.x = brojac * korak + levo_kraj;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;

                    }
                    else if (brzina_kretanja < 0 || (brzina_kretanja == 0 && prethodno_isao_na_desno))
                    {
                        brzina_kretanja = -1.5f;

                        while (krajnja_pozicija_objekta_koji_se_pomera.x < desno_kraj - brojac * korak)
                            brojac++;
                        krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj - brojac * korak;
                        Debug.Log("krajnja_pozicija_objekta_koji_se_pomera : " + krajnja_pozicija_objekta_koji_se_pomera.x.ToString());
                        prosao_kroz_petlju = true;

                    }
                }
            }
            else if (Mathf.Abs(brzina_kretanja) < 0.15f)
            {
                if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;
                }
                else if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.001f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;
                }
                else
                {
                    brzina_kretanja = 0;
                    bool_prst_gore = false;
                    if (objekat_koji_se_pomera.localPosition != krajnja_pozicija_objekta_koji_se_pomera)
                        objekat_koji_se_pomera.localPosition = krajnja_pozicija_objekta_koji_se_pomera;
                }
            }
            // While coasting, an object more than 0.5 past either end is placed at that limit and
            // aimed back at the end.
            if (objekat_koji_se_pomera.localPosition.x > desno_kraj + 0.5f)
            {
                trenutna_pozicija_objekta_koji_se_pomera.x = desno_kraj + 0.5f;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.x = desno_kraj;

            }
            else if (objekat_koji_se_pomera.localPosition.x < levo_kraj - 0.5f)
            {
                trenutna_pozicija_objekta_koji_se_pomera.x = levo_kraj - 0.5f;
                objekat_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
                krajnja_pozicija_objekta_koji_se_pomera.x = levo_kraj;


            }
        }
    }
}
