/*
 * Controls the shower-scene dog's Animator: the main BrojAnimacije integer selects a body
 * animation, a separate BrojAnimacijeLayerUsi integer drives an ear layer, and two floats aim the
 * head. The idle and most extended idles come from the static mood flags on KontrolaEnergija,
 * checked in the fixed order hungry, sick, tired, bored, and the first true flag wins. Every body
 * animation goes through PustiOdgovarajuciAnim, which first drops to the mood's idle and only then
 * sets the target number. Ear clicks use their own coroutine so they can play over a body
 * animation, and sounds are scheduled on their own with PustiZvukSaKasnjenjem.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaAnimacijaTusiranje : MonoBehaviour
{

    public Animator animatorPasTusiranje;
    public KontrolaZvuka kojiZvuk;


    void Start()
    {
      
    }


    void Update()
    {
        
    }


    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        kojiZvuk.PustiZvuk(zvuk);
    }

    /// <summary>
    /// When several mood flags are true, only the first one in this chain counts; a dog that is
    /// both sick and tired gets idle 34, not 21.
    /// </summary>
    public void PustiIdle(string odakle)
    {

        if (KontrolaEnergija.gladanJe)//ako je gladan
        {
            animatorPasTusiranje.SetInteger("BrojAnimacije", 23);
        }
        else if (KontrolaEnergija.bolestanJe)//ako je bolestan
        {
            animatorPasTusiranje.SetInteger("BrojAnimacije", 34);
        }
        else if (KontrolaEnergija.umoranJe)//ako je umoran
        {
            animatorPasTusiranje.SetInteger("BrojAnimacije", 21);
        }
        else if (KontrolaEnergija.smorenJe)//ako je smoren
        {
            animatorPasTusiranje.SetInteger("BrojAnimacije", 20);
        }
        else
        {
            animatorPasTusiranje.SetInteger("BrojAnimacije", 0);//ako je sve ok
        }
    }

    public void PustiOdgovarajuciExtendedIdle()
    {

        if (KontrolaEnergija.gladanJe)//ako je gladan
        {

            // Random.Range with int arguments excludes the upper bound, so this gives 1 to 9999.
            // Values 1 to 4999 (4999 of 9999) pick animation 24 and the rest pick 25.
            int whichAnimaition = Random.Range(1, 10000);
            if (whichAnimaition<5000)
            {
                StartCoroutine("PustiOdgovarajuciAnim", 24);
                // Sound delays count from this call, while the animation number is written only
                // after the three end-of-frame waits in PustiOdgovarajuciAnim.
                StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.Rrrrr3, 0.4f));
            }
            else
            {
                StartCoroutine("PustiOdgovarajuciAnim", 25);
                StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.Rrrrr2, 0.4f));
            }
        }
        else if (KontrolaEnergija.bolestanJe)//ako je bolestan
        {
            StartCoroutine("PustiOdgovarajuciAnim", 28);
            StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.BigBreath, 1f));
        }
        else if (KontrolaEnergija.umoranJe)//ako je umoran
        {
            StartCoroutine("PustiOdgovarajuciAnim", 22);
            StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.ZevnuoJeVolj3, 0.001f));
        }
        else if (KontrolaEnergija.smorenJe)//ako je smoren
        {
            // A bored dog gets no extended idle and no sound, and the idle set by PustiIdle stays
            // as it is.
            return;
        }
        else
        {
            StartCoroutine("PustiOdgovarajuciAnim", 18);//ako je sve ok
            StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.PasovskiProtivIstezanje, 0.2f));
        }
    }

    public void PustiAnimRadujeSeZbogPranja()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 72);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.JauKukuUVodi, 0.001f));
    }

    public void KlikNaLevoUvo()
    {
        PustiAnimUlayeruUsi(1);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.Skviknuloje1, 0.001f));
    }

    public void KlikNaDesnoUvo()
    {
        PustiAnimUlayeruUsi(2);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.Skviknuloje1, 0.001f));
    }

    public void KlikNaStomak()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 33);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.ThinkingEeee1, 0.001f));
    }
    public void KlikNaGlavu()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 1);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.UdaracMaskeUGlavu, 0.001f));
    }


    public void TusiraSe()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 41);
    }

    public void SapunjaSe()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 40);
    }

    ////////////////////////// Pracenje orijentacije telefona glavom /////////////////////
    public void PokreniPracenjeGlavom()
    {
        StartCoroutine("PustiOdgovarajuciAnim", 71);
    }
    public void StelujPracenjeGlavom(float xDistance, float yDistance)
    {
        // Both distances go straight to the Animator unclamped and can be sent every frame;
        // PokreniPracenjeGlavom is the method that switches the body to state 71.
        animatorPasTusiranje.SetFloat("PozicijaGlaveVodoravno", xDistance);
        animatorPasTusiranje.SetFloat("PozicijaGlaveUspravno", yDistance);

    }

////////////////////////// Coroutine funkcije za animacije i zvukove /////////////////////
    IEnumerator PustiOdgovarajuciAnim(int brAnim)
    {//ova "specijalna" funkcija zove neku animaciju tako sto prvo "pisne" u Animator Idle,
        //sacekaja 2 frejma da se svakako ide u idle u slucaju da je pas presao u drugu animaciju
        //onda se dalje zove zeljena animacija
        Debug.Log("Ulaz 1");
        yield return new WaitForEndOfFrame();

        // PustiIdle rereads the mood flags, so the in-between state is the mood idle (for example
        // 23 when hungry), not always 0.
        PustiIdle("bilosta");
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        // These coroutines are never stopped before a new one starts, so calls that overlap each
        // run to the end, and the one that writes last decides the animation.
        animatorPasTusiranje.SetInteger("BrojAnimacije", brAnim);

    }

    void PustiAnimUlayeruUsi(int brAnimLayerUsi)
    {
        // Unlike body animations, an ear click first cancels any pending ear coroutine, so after
        // rapid clicks only the newest ear number gets written.
        StopCoroutine("PustiOdgovarajuciAnimLayerUsi");
        StartCoroutine("PustiOdgovarajuciAnimLayerUsi",brAnimLayerUsi);
    }

    IEnumerator PustiOdgovarajuciAnimLayerUsi(int brAnimLayerUsi)
    {//prvo se layer usiju vrati na 0, sacekaju se 2 frejma,
        //onda se dalje zove zeljena animacija
        yield return new WaitForEndOfFrame();
        // The layer is held at 0 for two frames before the new value, so clicking the same ear
        // twice still changes the value from 0 to 1 or 2.
        animatorPasTusiranje.SetInteger("BrojAnimacijeLayerUsi", 0);
        // This plays Skviknuloje1 at the reset step, on top of the delayed Skviknuloje1 that each
        // ear-click method starts.
        kojiZvuk.PustiZvuk((int)SoundList.Skviknuloje1);

        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        animatorPasTusiranje.SetInteger("BrojAnimacijeLayerUsi", brAnimLayerUsi);

    }

}
