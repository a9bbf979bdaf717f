/*
 * Runs a rotary colour picker. Buttons under parent_od_dugmica sit on an arc 6.5° apart, and a
 * drag, flick or tap turns objekat_koji_se_rotira. Setuj_Vrednosti loads the colours, lays out the
 * arc and turns the ring to the selected colour; the ring logic in Update reads the list and end
 * indices that it fills. Update treats a press as a tap or a drag, lets the ring coast with
 * decaying speed after release, and after a tap turns it 1° per frame until the tapped button is
 * highest. While the ring turns, CheckAndSetElements moves the button at one end to the other end
 * and PromeniBoje shifts colours and indeksiBoja to match, so a fixed set of buttons cycles
 * through all colours. NormalizujKrug snaps the ring onto its top button and reports the colour in
 * slot 4 to the room script on InterfejsSkripta.
 */
using System.Collections.Generic;
using UnityEngine;

public class SliderClickerRotational : MonoBehaviour
{
    public KontrolaZvuka kojiZvuk;

    public Transform objekat_koji_se_rotira;
    public Transform parent_od_dugmica;
    public Transform pozadina_za_kliktanje;

    private bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira = null;

    /// <summary>
    /// Coasting decay. While |speed| is above 4, each frame keeps 98% of it (Lerp by 0.02); below 4
    /// it keeps 93% (Lerp by 0.07). Under 0.5 the ring snaps. From a speed of 10, one frame leaves
    /// 9.8.
    /// </summary>
    float koeficijent_smanjenja_brzine = 0.02f;
    float granicna_vrednost_za_smanjenje_brzine = 4f;
    float koeficijent_smanjenja_brzine_2 = 0.07f;
    float granicna_brzina_za_snep = 0.5f;

    public Camera HudCamera;

    /// <summary>
    /// Child index of the button a tap was released on, or -1 for none. klik marks that the last
    /// release was a tap on a button, and every release resets both.
    /// </summary>
    int indeksKliknutogDugmeta = -1;
    bool klik;

    /// <summary>
    /// Makes the snap at the end of a coast happen only once. It is cleared on every release.
    /// </summary>
    bool prosao_kroz_petlju = false;

    /// <summary>
    /// How far the pointer may move on either axis, in HUD world units, before a press stops
    /// counting as a tap. A move of 0.4 in x turns the press into a drag.
    /// </summary>
    float granica_za_klik = 0.3f; 

    float razlika_po_x;
    float razlika_po_y;

    /// <summary>
    /// Signed rotation in degrees per frame, used while coasting or while turning after a tap.
    /// </summary>
    float brzina_kretanja; 

    /// <summary>
    /// bool_prst_dole means a press on a button or on the background is being held. bool_prst_gore
    /// means the pointer was released and the ring is still coasting or turning. Update picks its
    /// branch from these two flags.
    /// </summary>
    bool bool_prst_dole;
    bool bool_prst_gore;

    bool potencijalni_klik; 
    private Vector3 pocetna_pozicija_misa;
    private Vector3 trenutna_pozicija_misa;

    /// <summary>
    /// Child indices of the two ends of the ring. They stay within 0..brojElemenataGlobal and wrap
    /// around.
    /// </summary>
    int indeksChildaLevo = 0;
    int indeksChildaDesno = 0;

    /// <summary>
    /// Highest child index in use. It equals the number of colours, because one more button is
    /// activated than there are colours.
    /// </summary>
    int brojElemenataGlobal;

    Vector3 temp_pozicija_misa = new Vector3();

    Vector3 granica_pozicije = new Vector3();

    /// <summary>
    /// Shift thresholds, starting half a slot (±3.25°) either side of the ring's rotation. Each
    /// recycled button moves both of them by one 6.5° step.
    /// </summary>
    Quaternion temp_granica_donja = new Quaternion();

    Quaternion temp_granica_gornja = new Quaternion();

    Quaternion koeficijent_donja = new Quaternion();

    Quaternion koeficijent_gornja = new Quaternion();

    void Klik_na_dole_na_dugme(Transform dugme)
    {
        transform_koji_se_animira = dugme;
    }

    /// <summary>
    /// Spacing between buttons in degrees. One shift is due for each full 6.5° the rotation is past
    /// a threshold.
    /// </summary>
    float angleCheck = 6.5f;

    float startRotation;
    float razlikaUglova;

    public float granica_;

    public float tempRotation = 0.5f;

    int brojacPrebacivanja = 0;

    /// <summary>
    /// A button left of x = 100 turns the ring at -1° per frame; one at or right of x = 100 turns
    /// it at +1°. razlikaUglova takes the same sign, so CheckAndSetElements recycles in the
    /// direction Setuj_Vrednosti pairs with that turn.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta, Vector3 pozicijaDugmeta)
    {
        kojiZvuk.PustiZvuk(22);
        if (pozicijaDugmeta.x < 100f)
        {
            brzina_kretanja = (-1f) * 1;
            razlikaUglova = -1f;
        }
        else
        {
            brzina_kretanja = 1f * 1;
            razlikaUglova = 1f;
        }  
        bool_prst_gore = true; 
    } 

    /// <summary>
    /// Pivot in HUD-camera world space around which pointer angles are measured.
    /// </summary>
    Vector3 centerPoint = new Vector3(100f, -9.45f, 0f);
    float radToDegrees = 57.2958f; 

    /// <summary>
    /// Colour index held in each button slot, in ring order. It has one entry more than there are
    /// colours, and its first and last entries are equal. Slot 4 is the slot matched against the
    /// selection and reported by ObojiElement.
    /// </summary>
    List<int> indeksiBoja = new List<int>();
    public void Setuj_Granice(float _desno_kraj, float _levo_kraj)
    {
        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero); 
    }
    public Transform InterfejsSkripta;
    /// <summary>
    /// Needs at least nizBoja.Length + 1 children. A colour is recorded only for a child that has a
    /// SpriteRenderer at child 0 / child 0. indeksiBoja[4] needs at least five recorded slots.
    /// </summary>
    public void Setuj_Vrednosti(Color[] nizBoja, int selectedColorIndex)
    {
        int tempLenght = nizBoja.Length; 

        indeksiBoja.Clear();

        // One extra button is filled. With 5 colours, children 0–4 get colours 0–4, child 5
        // repeats colour 0, and indeksiBoja becomes [0,1,2,3,4,0].
        for (int i = 0; i < tempLenght + 1; i++)
        {
            parent_od_dugmica.GetChild(i).gameObject.SetActive(true);

            if (parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>() != null)
            {
                if (i != tempLenght)
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[i];
                    indeksiBoja.Add(i);
                }
                else
                {
                    parent_od_dugmica.GetChild(i).GetChild(0).GetChild(0).GetComponent<SpriteRenderer>().color = nizBoja[0];
                    indeksiBoja.Add(0);
                }
                 
            }
        }

        // Buttons beyond the colour count are hidden, but PoredjajDugmicePocetak still lays them
        // out.
        for (int j = tempLenght + 1; j < parent_od_dugmica.childCount; j++)
        {
            parent_od_dugmica.GetChild(j).gameObject.SetActive(false);
        }
        ResetujSveDugmiceNaPocetniPolozaj();

        PoredjajDugmicePocetak();

        indeksChildaLevo = 0;
        indeksChildaDesno = tempLenght;
        brojElemenataGlobal = tempLenght;

        objekat_koji_se_rotira.localRotation = Quaternion.Euler(Vector3.zero);

        // The thresholds and end indices are reset together with the rotation, so every call
        // starts from the same state.
        temp_granica_donja = Quaternion.Euler(new Vector3(0f, 0f, -3.25f));
        temp_granica_gornja = Quaternion.Euler(new Vector3(0f, 0f, +3.25f));

        koeficijent_donja = Quaternion.Euler(new Vector3(0f, 0f, -6.5f));
        koeficijent_gornja = Quaternion.Euler(new Vector3(0f, 0f, 6.5f));

        // Turns the ring 6.5° at a time, each turn followed by CheckAndSetElements, until slot 4
        // holds the selection. A larger slot value turns the ring -6.5°. From [0,1,2,3,4,0] with
        // selection 2, two shifts give [4,0,1,2,3,4] and then [3,4,0,1,2,3]. The loop ends only
        // once selectedColorIndex is in slot 4.
        if (indeksiBoja[4] != selectedColorIndex)
        {
            while (indeksiBoja[4] != selectedColorIndex)
            {
                if (indeksiBoja[4] > selectedColorIndex)
                {
                    objekat_koji_se_rotira.Rotate(0f, 0f, -6.5f);

                    CheckAndSetElements(1f);
                }
                else
                {
                    objekat_koji_se_rotira.Rotate(0f, 0f, 6.5f);
                    CheckAndSetElements(-1f);
                }
            }

            Debug.Log("Pusat anim ovde 0");

            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");
        }
        else
        {
            Debug.Log("Pusat anim ovde 1");

            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(false);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).gameObject.SetActive(true);
            parent_od_dugmica.transform.GetChild(selectedColorIndex).transform.GetComponent<Animation>().PlayQueued("ColorButtonUp");
        }
    }
       
    /// <summary>
    /// Stops every button's Animation and sets child 0 of each button back to unit scale and zero
    /// local position.
    /// </summary>
    private void ResetujSveDugmiceNaPocetniPolozaj()
    {
        for (int i = 0; i < parent_od_dugmica.transform.childCount; i++)
        {
            parent_od_dugmica.transform.GetChild(i).GetComponent<Animation>().Stop();

            parent_od_dugmica.transform.GetChild(i).GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            parent_od_dugmica.transform.GetChild(i).GetChild(0).localPosition = new Vector3(0f, 0f, 0f);
        }
    }

    void Update()
    {
        // A press is tested against each button first and then, when i == childCount, against the
        // background. A hit records the pointer's world position and its angle around centerPoint.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;

            if (Physics.Raycast(ray, out hit))
            {
                for (int i = 0; i < parent_od_dugmica.childCount + 1; i++)
                {
                    {
                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                Debug.Log("if(hit.transform == parent_od_dugmica.GetChild(i))");
                                potencijalni_klik = true;
                                bool_prst_dole = true;
                                bool_prst_gore = false;
                                pocetna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);
                                trenutna_pozicija_misa = pocetna_pozicija_misa;

                                startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                                razlika_po_x = 0f;
                                razlika_po_y = 0f;

                                ResetujSveDugmiceNaPocetniPolozaj();
                            }
                        }
                        else
                        {
                            if (hit.transform == pozadina_za_kliktanje)
                            {
                                // A background press made while bool_prst_gore is still set leaves
                                // potencijalni_klik unchanged. Clearing bool_prst_gore stops the
                                // coast.
                                if (!bool_prst_gore)
                                {
                                    potencijalni_klik = true;
                                }
                                bool_prst_dole = true;
                                bool_prst_gore = false;
                                pocetna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);
                                trenutna_pozicija_misa = pocetna_pozicija_misa;
                                startRotation = radToDegrees * Mathf.Atan2(pocetna_pozicija_misa.y - centerPoint.y, pocetna_pozicija_misa.x - centerPoint.x);

                                razlika_po_x = 0f;
                                razlika_po_y = 0f;

                                ResetujSveDugmiceNaPocetniPolozaj();
                            }
                        }
                    }
                } 
            } 
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (pustena_animacija_dugmeta)
            {
                transform_koji_se_animira.GetComponent<Animation>()["Bounce3"].time = 0f;
                transform_koji_se_animira.GetComponent<Animation>().Play("Bounce3");
                pustena_animacija_dugmeta = false;
            }

            prosao_kroz_petlju = false;

            klik = false;
            indeksKliknutogDugmeta = -1;
            
            // A release counts as a tap only if potencijalni_klik is still set. The release point
            // is raycast again, and only a hit on a button calls Kliknuto_Dugme. A tap on the
            // background leaves bool_prst_gore set, so the ring coasts at its last speed.
            if (bool_prst_dole && potencijalni_klik)
            {
                Debug.Log("OVO JE KLIK");
                bool_prst_dole = false;
                bool_prst_gore = true;

                Ray ray = HudCamera.ScreenPointToRay(Input.mousePosition);

                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    for (int i = 0; i < parent_od_dugmica.childCount; i++)
                    {
                        if (i < parent_od_dugmica.childCount)
                        {
                            if (hit.transform == parent_od_dugmica.GetChild(i))
                            {
                                Debug.Log("OVO JE KLIK " + i);
                                bool_prst_gore = false;
                                klik = true;
                                indeksKliknutogDugmeta = i;
                                Kliknuto_Dugme(i, parent_od_dugmica.GetChild(i).transform.position);
                            }
                        }
                    }
                }
            }
            else if(bool_prst_dole)
            {
                bool_prst_dole = false;
                bool_prst_gore = true;
            }
        }
        else if (bool_prst_dole)
        {
            trenutna_pozicija_misa = HudCamera.ScreenToWorldPoint(Input.mousePosition);

            razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
            razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

            if (potencijalni_klik)
            {
                if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik || razlika_po_y > granica_za_klik || razlika_po_y < -granica_za_klik)
                {
                    potencijalni_klik = false;
                }
            }

            if (!potencijalni_klik)
            {
                // The start angle is measured around the same centerPoint, so each frame's angle
                // difference follows the pointer.
                float tempAngleCheck = radToDegrees * Mathf.Atan2(trenutna_pozicija_misa.y - centerPoint.y, trenutna_pozicija_misa.x - centerPoint.x);
  
                // Degrees turned since the last frame. Atan2 returns radians in (-π, π], which
                // radToDegrees turns into degrees.
                razlikaUglova = tempAngleCheck - startRotation;

                // Flick speed for coasting. A 2° step at 60 fps (deltaTime ≈ 0.0167) gives about
                // 3.3° per frame.
                brzina_kretanja = 1f * 100f * razlikaUglova * Time.deltaTime ;

                objekat_koji_se_rotira.Rotate(0f, 0f, razlikaUglova);

                startRotation = tempAngleCheck;
            }

            // The sign is flipped, so a turn toward negative z recycles buttons from right to
            // left.
            CheckAndSetElements(-razlikaUglova);
        }
        else if (bool_prst_gore && !klik)
        {
            if (brzina_kretanja > granicna_vrednost_za_smanjenje_brzine || brzina_kretanja < -granicna_vrednost_za_smanjenje_brzine)
            {
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine);
            }
            else
            {
                brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0f, koeficijent_smanjenja_brzine_2);
            }

            objekat_koji_se_rotira.Rotate(0f, 0f, brzina_kretanja);

            // The recycling direction comes from razlikaUglova of the last drag or tap, not from
            // the current speed.
            CheckAndSetElements(-razlikaUglova);

            if (Mathf.Abs(brzina_kretanja) < granicna_brzina_za_snep)
            {
                if (prosao_kroz_petlju == false)
                {
                    NormalizujKrug();
                    prosao_kroz_petlju = true;
                    bool_prst_gore = false;
                }
            }
        }
        else if (bool_prst_gore && klik)
        {
            objekat_koji_se_rotira.Rotate(0f, 0f, brzina_kretanja);

            CheckAndSetElements(-razlikaUglova);

            if (VratiIndeksNajviseg() == indeksKliknutogDugmeta)
            {
                bool_prst_gore = false;
                NormalizujKrug();
            }
        }
    }

    /// <summary>
    /// Returns the active child with the greatest world y, or -1 if no active child is above y =
    /// -100. On a tie the lower index wins.
    /// </summary>
    int VratiIndeksNajviseg()
    {
        float maxY = -100f;
        int indeks = -1;

        for (int i = 0; i < parent_od_dugmica.childCount; i++)
        {
            if (parent_od_dugmica.GetChild(i).gameObject.activeInHierarchy == true)
            {
                if (parent_od_dugmica.GetChild(i).transform.position.y > maxY)
                {
                    maxY = parent_od_dugmica.GetChild(i).transform.position.y;
                    indeks = i;
                }
            }
        }

        return indeks;
    }

    /// <summary>
    /// Sets the ring's z rotation to the negative of the top child's own z tilt, so a child tilted
    /// 13° leaves the ring at -13°. The -1 result of VratiIndeksNajviseg is not handled, so an
    /// active button has to exist.
    /// </summary>
    void NormalizujKrug()
    {
        int indeksNajviseg = VratiIndeksNajviseg();

        parent_od_dugmica.transform.localRotation = Quaternion.Euler(0f, 0f, -parent_od_dugmica.transform.GetChild(indeksNajviseg).transform.localRotation.eulerAngles.z);

        ObojiElement();

        Debug.Log("Pusat anim ovde 2 a indeks najviseg je : " + indeksNajviseg);
        parent_od_dugmica.transform.GetChild(indeksNajviseg).transform.GetComponent<Animation>().Play("ColorButtonUp");

        // Plays ColorButtonUp again if it is not running after the Play call above.
        if (parent_od_dugmica.transform.GetChild(indeksNajviseg).transform.GetComponent<Animation>().IsPlaying("ColorButtonUp") == false)
        {
            parent_od_dugmica.transform.GetChild(indeksNajviseg).transform.GetComponent<Animation>().Play("ColorButtonUp");
        }
    }

    /// <summary>
    /// Passes indeksiBoja[4] to the first of five room scripts found on InterfejsSkripta, checked
    /// in this order. If none is present, no colour is applied.
    /// </summary>
    private void ObojiElement()
    {
        if (InterfejsSkripta.GetComponent<DecorKuhinjaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKuhinjaSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DressUpSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DressUpSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorSpavacaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorSpavacaSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorKupatiloSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorKupatiloSoba>().ObojiElement(indeksiBoja[4]);
        }
        else if (InterfejsSkripta.GetComponent<DecorDnevnaSoba>() != null)
        {
            InterfejsSkripta.GetComponent<DecorDnevnaSoba>().ObojiElement(indeksiBoja[4]);
        }
    }

    void StampajListuBoja()
    {
        string tekst = string.Empty;

        for(int i = 0; i < indeksiBoja.Count; i++)
        {
            tekst += " " + indeksiBoja[i];
        }

        Debug.Log("lista boja je : " + tekst);
    }

    /// <summary>
    /// Places every child, active or not, on a circle of radius 6.8744 in steps of 6.5°. Child k
    /// sits at 90° + (4 − k)·6.5°, so child 0 is at 116° and child 4 is straight up at 90°. Each
    /// child's z rotation is its angle minus 90°, so child 4 gets 0° and child 0 gets 26°.
    /// </summary>
    void PoredjajDugmicePocetak()
    {
        float poluprecnik = 6.8744f;

        float ugao_n = 6.5f;

        float xSpawn = 0;
        float ySpawn = 0;

        float degToRad = 0.0174533f;
        float radToDegree = 57.2958f;

        Vector3[] pozicije = new Vector3[parent_od_dugmica.childCount];
        float[] tempAngle = new float[parent_od_dugmica.childCount];

        int indeksZaPozicije = 0;

        // Counts down from 4 once per child, so pozicije[k] holds the slot for child k.
        for (int i = 4; i > (4 - parent_od_dugmica.childCount); i--)
        {
            float ugaoRadTemp = (i * ugao_n + 90f) * degToRad;

            xSpawn = poluprecnik * Mathf.Cos(ugaoRadTemp);
            ySpawn = poluprecnik * Mathf.Sin(ugaoRadTemp);
             
            pozicije[indeksZaPozicije] = new Vector3(xSpawn, ySpawn, 0f);
            tempAngle[indeksZaPozicije] = ugaoRadTemp;

            indeksZaPozicije++;
        }

        for (int i = 0; i < parent_od_dugmica.childCount; i++)
        {
            parent_od_dugmica.GetChild(i).localPosition = pozicije[i];
            parent_od_dugmica.GetChild(i).localRotation = Quaternion.Euler(new Vector3(0f, 0f, tempAngle[i] * radToDegree - 90f));
        }
    }

    /// <summary>
    /// A positive smerkretanja checks the upper threshold and moves the right-end child just past
    /// the left end. A negative one checks the lower threshold and moves the left-end child past
    /// the right end. Quaternion.Angle has no sign, so only the sign of smerkretanja picks the
    /// side.
    /// </summary>
    void CheckAndSetElements(float smerkretanja)
    {
        if (smerkretanja > 0f)
        {
            if (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= angleCheck)
            {
                int i = 1;
                // Counts the whole slots past the threshold. At 9.75° the loop stops at i = 2 and
                // i-- leaves 1 shift; at 14° it leaves 2.
                while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_gornja) >= (i * angleCheck))
                {
                    i++;
                }

                i--;

                for (int j = 0; j < i; j++)
                {
                    temp_granica_donja = temp_granica_donja * koeficijent_donja;
                    temp_granica_gornja = temp_granica_gornja * koeficijent_donja;

                    Quaternion temp_za_okretanje = parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation;
                    Quaternion temp_za_okretanje_2 = Quaternion.Euler(new Vector3(0f, 0f, 6.5f));
                    // The recycled child gets the left end's tilt plus 6.5°. It is then placed on
                    // the 6.8744 radius at that tilt + 90°, which matches the layout from
                    // PoredjajDugmicePocetak.
                    parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation = temp_za_okretanje * temp_za_okretanje_2;   
                    float tempX = 6.8744f, tempY = 6.8744f, tempXSpawn = 0, tempYSpawn = 0;
                    float degToRad = 0.0174533f;

                    float tempTheta = parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation.eulerAngles.z + 90f;
                    float tempThetaRad = tempTheta * degToRad;

                    tempXSpawn = tempX * Mathf.Cos(tempThetaRad);
                    tempYSpawn = tempY * Mathf.Sin(tempThetaRad);

                    parent_od_dugmica.GetChild(indeksChildaDesno).transform.localPosition = new Vector3(tempXSpawn, tempYSpawn, 0f);

                    indeksChildaLevo = indeksChildaDesno;
                    indeksChildaDesno--;

                    if(indeksChildaDesno < 0)
                    {
                        indeksChildaDesno = brojElemenataGlobal;
                    }

                    brojacPrebacivanja--;

                    PromeniBoje(0);
                }
            }
        }
        else if(smerkretanja < 0f)
        {
            if (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= angleCheck)
            {
                int i = 1;
                while (Quaternion.Angle(parent_od_dugmica.localRotation, temp_granica_donja) >= (i * angleCheck))
                {
                    i++;
                }

                i--;

                for (int j = 0; j < i; j++)
                {
                    // Mirror of the branch above: the thresholds move toward positive rotation,
                    // and the left-end child is placed 6.5° past the right end.
                    temp_granica_donja = temp_granica_donja * koeficijent_gornja;
                    temp_granica_gornja = temp_granica_gornja * koeficijent_gornja;

                    Quaternion temp_za_okretanje = parent_od_dugmica.GetChild(indeksChildaDesno).transform.localRotation;
                    Quaternion temp_za_okretanje_2 = Quaternion.Euler(new Vector3(0f, 0f, -6.5f));

                    parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation = temp_za_okretanje * temp_za_okretanje_2;

                    float tempX = 6.8744f, tempY = 6.8744f, tempXSpawn = 0, tempYSpawn = 0; 
                    float degToRad = 0.0174533f;
                    float tempTheta = parent_od_dugmica.GetChild(indeksChildaLevo).transform.localRotation.eulerAngles.z + 90f;
                    float tempThetaRad = tempTheta * degToRad;

                    tempXSpawn = tempX * Mathf.Cos(tempThetaRad);
                    tempYSpawn = tempY * Mathf.Sin(tempThetaRad);

                    parent_od_dugmica.GetChild(indeksChildaLevo).transform.localPosition = new Vector3(tempXSpawn, tempYSpawn, 0f);

                    indeksChildaDesno = indeksChildaLevo;
                    indeksChildaLevo++;

                    if (indeksChildaLevo > brojElemenataGlobal)
                    {
                        indeksChildaLevo = 0;
                    }

                    brojacPrebacivanja++;

                    PromeniBoje(1);
                }
            }
        }
    }

    /// <summary>
    /// Copies the colour of the button now at the other end onto the recycled button, and rotates
    /// indeksiBoja the same way, which keeps the first and last entries equal. With 0,
    /// [0,1,2,3,4,0] becomes [4,0,1,2,3,4]; with 1, it becomes [1,2,3,4,0,1].
    /// </summary>
    void PromeniBoje(int desnoIliLevo)
    {
        Transform levi = parent_od_dugmica.GetChild(indeksChildaLevo).GetChild(0).GetChild(0);
        Transform desni = parent_od_dugmica.GetChild(indeksChildaDesno).GetChild(0).GetChild(0);

        if(desnoIliLevo == 0)
        {
            levi.GetComponent<SpriteRenderer>().color = desni.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(indeksiBoja.Count - 1);
            indeksiBoja.Insert(0, indeksiBoja[indeksiBoja.Count - 1]);
        }
        else
        {
            desni.GetComponent<SpriteRenderer>().color = levi.GetComponent<SpriteRenderer>().color;

            indeksiBoja.RemoveAt(0);
            indeksiBoja.Add(indeksiBoja[0]);

        }
    }
}
