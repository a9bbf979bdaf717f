/*
 * Drives in-game video recording through the Everyplay library, keeping two record buttons and
 * their two Animator icons in step with one static flag. OsveziStanjeEveryPlay shows the buttons
 * only when Komunikacija reports readiness and the device supports recording. Start and
 * UpaliloSeDugme copy the static snimaSe flag into both icons' "snima" bool. SnimanjeDugme toggles
 * between PokreniSnimanje and ZaustaviSnimanje, and stopping also names the clip and opens the
 * sharing modal.
 */
using UnityEngine;


public class EveryPlayKontrola : MonoBehaviour
{
    public Animator recordIco;
    public Animator recordIcoGitara;
    public GameObject recordDugme;
    public GameObject recordDugmeGitara;
    public xmlParser xml;
    public KontrolaAnimacija animacije;

    /// <summary>
    /// Caption pool used only when the saved language is "Engleski"; one entry is picked at random
    /// for each stopped recording.
    /// </summary>
    string[] NaziviKlipova = new string[4] {"My Talking Charlie - the cutest dog ever!!",
                                            "My Talking Dog 2 - playing this game all day long!",
                                            "I enjoy playing with Charlie!! He is just awesome!",
                                            "My new favorite virtual pet is My talking Dog Charlie!"
    };
    /// <summary>
    /// Static, so every instance and every later-loaded scene sees the same recording state; both
    /// icons are always refreshed from this value.
    /// </summary>
    public static bool snimaSe = false;
    void Awake()
    {
    }

    public void OsveziStanjeEveryPlay()
    {
        // While false, only the Everyplay support checks decide; true would force the buttons
        // visible whenever Komunikacija reports readiness.
        bool testEveryPlay = false;
        // Both failure paths hide both buttons, so neither button is ever shown without
        // Komunikacija.everyPlaySpreman.
        if (Komunikacija.everyPlaySpreman)
        {
            if ((Everyplay.IsSupported() && Everyplay.IsRecordingSupported()) || testEveryPlay)
            {
                recordDugme.SetActive(true);
                recordDugmeGitara.SetActive(true);
            }
            else
            {
                recordDugme.SetActive(false);
                recordDugmeGitara.SetActive(false);
            }
        }
        else
        {
            recordDugme.SetActive(false);
            recordDugmeGitara.SetActive(false);
        }
    }

    // Use this for initialization
    void Start()
    {
        OsveziStanjeEveryPlay();

        if (snimaSe)
        {
            recordIco.SetBool("snima", true);
            recordIcoGitara.SetBool("snima", true);
        }
        else
        {
            recordIco.SetBool("snima", false);
            recordIcoGitara.SetBool("snima", false);
        }

    }
    public void UpaliloSeDugme()
    {
        if (snimaSe)
        {
            recordIco.SetBool("snima", true);
            recordIcoGitara.SetBool("snima", true);
        }
        else
        {
            recordIco.SetBool("snima", false);
            recordIcoGitara.SetBool("snima", false);
        }
    }
    public void SnimanjeDugme()
    {
        // Waiting and listening animations are stopped before either branch, so both starting and
        // stopping begin from the same animation state.
        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        
        if (snimaSe)
        {
            ZaustaviSnimanje();
        }
        else
        {
            PokreniSnimanje();
        }
    }
    public void PokreniSnimanje()
    {
        snimaSe = true;
        recordIco.SetBool("snima", true);
        recordIcoGitara.SetBool("snima", true);
        Everyplay.StartRecording();        
    }
    public void ZaustaviSnimanje()
    {

        animacije.ZaustaviCekanje(1);
        animacije.UgasiSlushanje();
        // Komunikacija is looked up by name; if no such object exists the message is skipped and
        // stopping continues.
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
        }
        snimaSe = false;
        recordIco.SetBool("snima", false);
        recordIcoGitara.SetBool("snima", false);
        Everyplay.StopRecording();
        
        // Name metadata is set after StopRecording and before the sharing modal opens.
        // Random.Range with int arguments excludes the upper bound, so Length 4 yields indices 0
        // to 3; other languages use text entry 180 from xml.
        if(PlayerPrefs.GetString("jezik")=="Engleski")
        {
            Everyplay.SetMetadata("Name", NaziviKlipova[Random.Range(0,NaziviKlipova.Length)].ToString());
        }
        else
        {
            Everyplay.SetMetadata("Name", xml.VratiMiTekst2(180).ToString());
        }
        
        Everyplay.ShowSharingModal();
        
    }
}
