/*
 * Drives the tooth-brushing dog's Animator through the integer parameter IntSwitch and two
 * mouth-position floats, plays matching sounds through kojiZvuk, and runs a repeating idle loop.
 * PustiIdle starts that loop, and every gesture method stops it by name before changing IntSwitch,
 * so a pending idle step cannot overwrite the action. The loop asks kontrolaPranjaZuba whether
 * brushing is finished and then picks a wink, shows the dirty teeth, or hands off to
 * kontrolaPranjaZuba to show clean teeth. Sounds run in a separate delayed coroutine that the
 * name-based stops do not touch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KontrolaAnimacijaPranjeZuba : MonoBehaviour
{
    public Animator animatorPasPranjeZuba;
    public KontrolaPranjaZuba kontrolaPranjaZuba;
    public KontrolaZvuka kojiZvuk;

    /// <summary>
    /// Counts finished idle-loop cycles; only its value modulo 3 is used, so cycles 0, 3 and 6 wink
    /// and the others take the other branch.
    /// </summary>
    private int brojacZaOdabirRandomExtendedAnimacije = 0;

    void Start()
    {
        
    }


    void Update()
    {
        
    }

    public void PustiIdle()
    {
        animatorPasPranjeZuba.SetInteger("IntSwitch", 0);
        PustiRandomExtendedAnimaciju();
    }

    public void PoceoPranjeZuba()
    {
        // StopCoroutine with a string only stops coroutines started with that same string, which
        // is why PustiRandomExtendedAnimaciju starts PustiExtendedAnim by name.
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 1);
    }

    public void OpraoZube()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 2);
    }

    public void BrknuoUDesnoOko()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 3);
        // Even a 0.001 second wait puts the sound off until a later frame, after IntSwitch has
        // already been set.
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.ZapsakizaniUDesnuStranu,0.001f));
    }

    public void BrknuoULevoOko()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 4);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.ZapsakizaniUDesnuStranu, 0.001f));
    }

    public void UdaracUGlavu()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 5);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.UdaracMaskeUGlavu, 0.001f));
    }

    public void PipanjeUsta()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 6);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.PipneNaUste, 0.001f));
    }

    public void PokazeDaSuMuPrljaviZubi()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 7);
        // The sound comes 0.6 seconds after the switch to state 7 instead of on the next frame.
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.IzvrtioGlavuNaTvojuStranu, 0.6f));
    }

    public void PodesiPomeranjeUstaVodoravno(float pomeraj)
    {
        StopCoroutine("PustiExtendedAnim");
        // The offset is passed through unclamped. Setting it also cancels the idle loop, which
        // restarts only when PustiIdle or PustiRandomExtendedAnimaciju is called again.
        animatorPasPranjeZuba.SetFloat("PomeranjeUstaVodoravno", pomeraj);
    }

    public void PodesiPomeranjeUstaUspravno(float pomeraj)
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetFloat("PomeranjeUstaUspravno", pomeraj);
    }

    public void Namigne()
    {
        StopCoroutine("PustiExtendedAnim");
        animatorPasPranjeZuba.SetInteger("IntSwitch", 8);
        StartCoroutine(PustiZvukSaKasnjenjem((int)SoundList.NamignoSiSakomNaDonjuUsnu, 0.001f));
    }

    public void PustiRandomExtendedAnimaciju()
    {//ovu funcija je jako bitna da se pogasi pre zavrsetka animacije zbog timinga!!! 
        // Stopping first keeps at most one loop running, so repeated PustiIdle calls restart the 9
        // second wait instead of stacking timers.
        StopCoroutine("PustiExtendedAnim");
        StartCoroutine("PustiExtendedAnim");
    }

    public IEnumerator PustiExtendedAnim()
    {
        
        yield return new WaitForSeconds(9f); //sacekam da se izigra idle anim
        animatorPasPranjeZuba.SetInteger("IntSwitch", 0); //vratim se na idle anim
        yield return new WaitForSeconds(0.1f);
        // Example: with the counter at 4, 4 % 3 is 1, so a dog that is still dirty shows its dirty
        // teeth (state 7) and a clean one repeats the clean-teeth display.
        if (!kontrolaPranjaZuba.DaLiJeZavrsioPranjeZuba()) { //ako se pas nije ocistio izigra se jedna od ove 2 :
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {
                Namigne(); // ili se namgine kao "cemu sve ovo"
            }
            else
            {
                PokazeDaSuMuPrljaviZubi();//ili se pokaze da su mu prljavi zubi
            }        
        }
        else {//ako je pas ocistio zube 
            if (brojacZaOdabirRandomExtendedAnimacije % 3 == 0)
            {   //samo cu Namignuti od vremena do vremena da se ne bi ponavljao prikaz cistih zuba
                Namigne();
            }                 
            else
            {
                kontrolaPranjaZuba.PrikaziDaSuCistiZubiIPustiZvuk(); //ili ponovim prikaz cistih zuba
            }
        }
        // The counter advances and the loop restarts itself right away, so a new cycle repeats
        // roughly every 9.1 seconds until a gesture method stops it.
        brojacZaOdabirRandomExtendedAnimacije++;
        PustiRandomExtendedAnimaciju();
    }

    IEnumerator PustiZvukSaKasnjenjem(int zvuk, float time)
    {
        yield return new WaitForSeconds(time);
        kojiZvuk.PustiZvuk(zvuk);
    }

}
