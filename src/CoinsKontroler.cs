/*
 * Holds the coin balance in a static field, loads it from the PlayerPrefs key "brojKoina" (default
 * 1000) in Start, and shows an animated number that moves toward it on every TextMesh in
 * brojCoinaTextovi. Any code may change the balance, and Update then steps the shown value toward
 * it and writes each step back to PlayerPrefs.
 */
using UnityEngine;

public class CoinsKontroler : MonoBehaviour
{
    /// <summary>
    /// Static, so other classes such as the reward code add to it directly; the 1000 matches the
    /// PlayerPrefs default used on load.
    /// </summary>
    public static int brojKoina = 1000;

    private int trenutnoPrikazanBroj;

    public TextMesh[] brojCoinaTextovi;

    private float vremePromene;

    private bool pauza;

    private void Start()
    {
        brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
        trenutnoPrikazanBroj = brojKoina;
        for (int i = 0; i < brojCoinaTextovi.Length; i++)
        {
            brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
        }
        // Set only here, so OnApplicationPause does nothing for pause events that arrive before
        // Start has loaded the balance.
        pauza = true;
    }

    public void PovecajBrojKoina(int broj)
    {
        Debug.Log("Povecavam broj koina");
        brojKoina += broj;
        PlayerPrefs.Save();
    }
    public void OsveziBrojKoina()
    {
        brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
    }

    public void SmanjiBrojKoina(int broj)
    {
        // There is no check here, so the balance can go below zero.
        brojKoina -= broj;

    }
    public bool ProveriDaLiImaDovoljnoKoina(int broj)
    {
        // The check and the deduction happen in one call. With 100 coins, a cost of 100 passes and
        // leaves 0, and a cost of 101 returns false and leaves the balance unchanged, so callers
        // must not deduct again.
        if (broj <= brojKoina)
        {
            brojKoina -= broj;
            return true;
        }
        return false;
    }

    private void Update()
    {
        if (trenutnoPrikazanBroj < brojKoina && Time.time - vremePromene > 0.01f)
        {
            vremePromene = Time.time;
            // Steps are picked from the gap on each 0.01 s tick, and this first test is not part
            // of the else chain, so a large gap can take two steps. Shown 1000 and target 1950
            // gives +100, then the remaining gap of 850 adds +50, ending at 1150.
            if (brojKoina - trenutnoPrikazanBroj > 900)
            {
                trenutnoPrikazanBroj += 100;
            }
            if (brojKoina - trenutnoPrikazanBroj > 500)
            {
                trenutnoPrikazanBroj += 50;
            }
            else if (brojKoina - trenutnoPrikazanBroj > 100)
            {
                trenutnoPrikazanBroj += 10;
            }
            else if (brojKoina - trenutnoPrikazanBroj > 10)
            {
                trenutnoPrikazanBroj += 5;
            }
            else
            {
                ++trenutnoPrikazanBroj;
            }
            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }

            // Saves the shown value; a pause mid-animation saves the target instead.
            PlayerPrefs.SetInt("brojKoina", trenutnoPrikazanBroj);



        }
        else if (trenutnoPrikazanBroj > brojKoina && Time.time - vremePromene > 0.01f)
        {
            vremePromene = Time.time;
            // Counting down has no 100 step: a gap of 30 drops 5 per tick, and the last 10 coins
            // drop one at a time.
            if (trenutnoPrikazanBroj - brojKoina > 500)
            {
                trenutnoPrikazanBroj -= 50;
            }
            else if (trenutnoPrikazanBroj - brojKoina > 100)
            {
                trenutnoPrikazanBroj -= 10;
            }
            else if (trenutnoPrikazanBroj - brojKoina > 10)
            {
                trenutnoPrikazanBroj -= 5;
            }
            else
            {
                --trenutnoPrikazanBroj;
            }
            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }

            PlayerPrefs.SetInt("brojKoina", trenutnoPrikazanBroj);
        }
    }



    /// <summary>
    /// On pause mid-animation, stores the target balance. On resume, reloads the saved balance and
    /// snaps the display, dropping any pending animation. pauza becomes true only after Start.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (pauza && paused && trenutnoPrikazanBroj != brojKoina)
        {
            PlayerPrefs.SetInt("brojKoina", brojKoina);
        }
        if (pauza && !paused)
        {
            brojKoina = PlayerPrefs.GetInt("brojKoina", 1000);
            trenutnoPrikazanBroj = brojKoina;
            for (int i = 0; i < brojCoinaTextovi.Length; i++)
            {
                brojCoinaTextovi[i].text = trenutnoPrikazanBroj.ToString();
            }
        }
    }

}
