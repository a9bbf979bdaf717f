/*
 * Runs the level map screen. On enable it clamps the current level, colours every level button by
 * its state, scrolls the map to a Y offset for that level and snaps the character onto the current
 * button. Clicks on a map button (ButtonClicked) or on scene objects (found by raycasts in Update)
 * open or close an animated unlock panel. The panel's open state is the Animator bool "param" on
 * ElementsHolder's first child, and a toggle within 0.5 seconds of the last one is dropped or
 * retried. While the panel animates, pauseMovingCauseAnim freezes the character, and a coroutine
 * lets it go on 0.8 seconds later. The character walks one button per step toward
 * paramLvlForMoving: Update lerps each step and calls SetJumpingCharacterPosition again when the
 * step ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoMap : MonoBehaviour
{
    /// <summary>
    /// Map buttons indexed by level. Each must carry a LevelInfoMapButton, and the parent of the
    /// first one is the object that SetMapPositionOpenMenu scrolls.
    /// </summary>
    public Transform[] levels;
    /// <summary>
    /// Current level, clamped in OnEnable to at most LevelKontroler.maksimalniLevel + 1. It splits
    /// the buttons into done, current and locked.
    /// </summary>
    private int _level;

    public Text CharacterName;
    public Text PlaceholderName;

    private int counter = 1;

    public KontrolaZvuka soundCtrl;

    public Transform DressUp;
    public Transform DecorLiving;
    public Transform DecorKitchen;
    public Transform DecorBathroom;
    public Transform DecorBedroom;

    public TextMesh unlockText;

    public Transform LevelKontrolerT;
    /// <summary>
    /// Next slot in elements that SetElement fills. ShowElements and ShowMenuWithoutElements reset
    /// it to 0, so later SetElement calls fill slots 0, 1, 2 in order.
    /// </summary>
    private int elementArrayIndex = 0;
    public Transform[] elements;

    public GameObject ElementsHolder;

    /// <summary>
    /// True while ShowElementsEnum is waiting, so a second early open request does not start
    /// another retry.
    /// </summary>
    bool showelementsbool = false;
    /// <summary>
    /// PlayTrueAnim sets this before its wait, and ShowElements, HideElements and
    /// ShowMenuWithoutElements clear it. A pending PlayTrueAnim opens the panel only if nothing
    /// cleared it meanwhile.
    /// </summary>
    bool playtrueanim = false;

    /// <summary>
    /// Time.time of the last panel open or close. Neither direction toggles again until 0.5 seconds
    /// have passed.
    /// </summary>
    float time = 0;

    /// <summary>
    /// Transform under the pointer at press, either elementsHolderCollider or null. The release
    /// branch in Update compares its hit against it.
    /// </summary>
    Transform tempTransform;
    public Transform elementsHolderCollider;
    public Camera HUDCamera;

    public Transform panel;
    public Transform buttonsHolder;

    public InputField nameField;

    /// <summary>
    /// Share of the remaining distance the character covers each frame in Update: 0.06 for short
    /// walks, 0.1 while more than 3 steps remain.
    /// </summary>
    float characterSpeed = 0.06f;

    bool lerpMapPosition = false;
    float speed = 3.0f;

    Vector3 localMapPos = new Vector3(0, 0, 0);

    /// <summary>
    /// Button index the character stands on or is heading to. SetJumpingCharacterPosition moves it
    /// one step ahead before the lerp arrives.
    /// </summary>
    int currentCharPosIndex = 0;

    Vector3 fromPosition = new Vector3(0, 0, 0);
    Vector3 toPosition = new Vector3(0, 0, 0);
    /// <summary>
    /// True while the character walks toward toPosition. Update does the lerp.
    /// </summary>
    bool characterMoving = false;
    /// <summary>
    /// Set while the panel animates so that Update freezes the walk. PositionPanel, ReturnPanel and
    /// HideElementsInstant clear it.
    /// </summary>
    bool pauseMovingCauseAnim = false;

    public Transform JumpingTooth;

    public Transform MapButtons;

    /// <summary>
    /// Final level the character walks to. Each arrival in Update reads it again, and
    /// RealSetElements stores it without moving when the walk must wait for the panel animation.
    /// </summary>
    int paramLvlForMoving = 0;
    int paramLvlForMovingInstant = 0;

    void OnEnable()
    {
        // Every level past maksimalniLevel shows as maksimalniLevel + 1. For example, with
        // maksimalniLevel 71 a level of 80 becomes 72.
        if (LevelKontroler.level < LevelKontroler.maksimalniLevel + 1)
        {
            _level = LevelKontroler.level;
        }
        else
        {
            _level = LevelKontroler.maksimalniLevel + 1;
        }

        SetLevelColors();
        SetLevelText();
        SetNameAndSize();
        SetMapPositionOpenMenu(_level);

        SetJumpingCharacterPositionInstant(_level);

        // Levels 0 and 1 and the clamped final level open no panel. The panel is instead snapped
        // shut without animation.
        if (_level > 1 && _level < LevelKontroler.maksimalniLevel + 1)
        {
            ShowUnlockOnThisLevel(_level);
        }
        else
        {
            HideElementsInstant();
        }
    }

    public KontrolaProtokaKrozEkrane kontrolaProtoka;

    private void SetNameAndSize()
    {
    }

    void SetLevelText()
    {
        // set level text
        for (int i = 0; i < levels.Length; i++)
        {
            // Labels come from the array index, so levels[0] shows "0" and levels[5] shows "5".
            levels[i].GetComponent<LevelInfoMapButton>().SetLevelText(i.ToString());
        }
    }

    // menja boju
    void SetLevelColors()
    {
        // Buttons below _level show as done, _level as current and the rest as locked. For
        // example, with 73 buttons and _level 5, buttons 0–4 are done, 5 is current and 6–72 are
        // locked. At or past the last index, every button is done and the last one is current,
        // which also keeps levels[_level] in range.
        if (_level < levels.Length - 1)
        {
            for (int i = 0; i < _level; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetActiveButton();
            }
            levels[_level].GetComponent<LevelInfoMapButton>().SetCurrentButton();
            for (int i = _level + 1; i < levels.Length; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetInactiveButton();
            }
        }
        else
        {
            for (int i = 0; i < levels.Length - 1; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetActiveButton();
            }
            levels[levels.Length - 1].GetComponent<LevelInfoMapButton>().SetCurrentButton();
        }
    }

    // menja boju
    void SetLevelColorsWithClickedButton(int clickedLvl)
    {
        if (_level < levels.Length - 1)
        {
            for (int i = 0; i < _level; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetActiveButton();
            }
            levels[_level].GetComponent<LevelInfoMapButton>().SetCurrentButton();
            for (int i = _level + 1; i < levels.Length; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetInactiveButton();
            }
        }
        else
        {
            for (int i = 0; i < levels.Length - 1; i++)
            {
                levels[i].GetComponent<LevelInfoMapButton>().SetActiveButton();
            }
            levels[levels.Length - 1].GetComponent<LevelInfoMapButton>().SetCurrentButton();
        }
        // After the normal pass, a clicked level beyond the current one gets its own look.
        // Clicking a done level or the current level changes nothing extra.
        if (_level < clickedLvl)
            levels[clickedLvl].GetComponent<LevelInfoMapButton>().SetClickedInactiveButton();
    }

    private void ActivateCurrentLevelInfo()
    {
        Debug.Log("ActivateCurrentLevelInfo");
    }

    /// <summary>
    /// buttonIndex is one above the level index it acts on, so button 1 acts on level 0.
    /// </summary>
    public void ButtonClicked(int buttonIndex)
    {
        soundCtrl.PustiZvuk(90);
        ShowUnlockOnThisLevel(buttonIndex - 1);
        SetLevelColorsWithClickedButton(buttonIndex - 1);
    }

    public void FingerDownMaydayMayday()
    {
        HideElements();
    }

    void ShowUnlockOnThisLevel(int levelIndex)
    {
        // Levels 0 and 1 have no unlock panel. The panel is closed (animated, if 0.5 s have
        // passed) and its buttons are hidden.
        if (levelIndex < 2)
        {
            ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled = true;
            HideElements();
            // sredjuje da nema dugmica ako je nulti slucaj
            buttonsHolder.gameObject.SetActive(false);
            return;
        }

        ShowElements(levelIndex);
    }

    public void HideElementsInstant()
    {
        // The animator is switched off and the panel is placed directly at y -3.5, closed with no
        // transition. ShowElements and ShowUnlockOnThisLevel switch the animator back on.
        ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled = false;

        // sredjuje da nema dugmica ako je nulti slucaj
        buttonsHolder.gameObject.SetActive(false);
        ElementsHolder.transform.GetChild(0).localPosition = new Vector3(0, -3.5f, 0);
        SetJumpingCharacterPositionInstant(_level);
        pauseMovingCauseAnim = false;
    }

    /// <summary>
    /// Loads the unlock info for a level through LevelKontroler, hides every unlock slot past
    /// maksimalniLevel and scrolls the map. It then moves the character at once, or, when
    /// positionCharacter is false, only records the target so that PositionPanel moves it after the
    /// open animation.
    /// </summary>
    void RealSetElements(int levelIndex, bool positionCharacter)
    {
        LevelKontrolerT.GetComponent<LevelKontroler>().PodesiLevelInfoZaNivo(levelIndex);

        // ovde sam podesio da ako su zadnjih nekoliko levela bez elemenata, da sakrije tog elementa
        if (levelIndex > LevelKontroler.maksimalniLevel)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i].gameObject.SetActive(false);
            }
        }

        SetMapPositionOpenMenu(levelIndex);
        if (positionCharacter)
            SetJumpingCharacterPosition(levelIndex);
        else
            paramLvlForMoving = levelIndex;

    }

    void SetElement(int levelIndex, int dress, int catIndex, string elementName)
    {
        // Flattens dress and catIndex into one index using fixed offsets 0, 6, 11, 17 and 22. For
        // example, dress 2 with catIndex 3 gives 14. A dress outside 0–4 leaves -1.
        int hmm = -1;
        if (dress == 0)
            hmm = catIndex;
        if (dress == 1)
            hmm = 6 + catIndex;
        if (dress == 2)
            hmm = 11 + catIndex;
        if (dress == 3)
            hmm = 17 + catIndex;
        if (dress == 4)
            hmm = 22 + catIndex;

        if (levelIndex > 1)
        {
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i].gameObject.SetActive(true);
            }

            // ako je poslednji koji ne dodje, onako ne sakriva nista, ova linija rjesava to
            if (levelIndex > 61)
                elements[2].gameObject.SetActive(false);

            // Writes into the current slot. elementArrayIndex grows after each call, whatever the
            // level.
            elements[elementArrayIndex].GetComponent<ElementsToUnlockInterface>().SetElement(hmm, elementName);
        }
        else
        {
            for (int i = 0; i < elements.Length; i++)
            {
                elements[i].gameObject.SetActive(false);
            }
        }
        elementArrayIndex++;
    }

    /// <summary>
    /// Opens the unlock panel for a level, or refreshes it in place if it is already open.
    /// </summary>
    void ShowElements(int levelIndex)
    {
        if (ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled == false)
            ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled = true;

        elementArrayIndex = 0;

        playtrueanim = false;

        // Panel closed: open it only if 0.5 s have passed since the last toggle. Otherwise retry
        // once, 0.5 s later, through ShowElementsEnum.
        if (!ElementsHolder.transform.GetChild(0).GetComponent<Animator>().GetBool("param"))
        {
            if ((time + 0.5f) < Time.time)
            {
                // Zatvaranje

                //button na false
                // sredjuje da nema dugmica ako je nulti slucaj
                buttonsHolder.gameObject.SetActive(false);

                Debug.Log("if((time + 0.5f) < Time.time)");

                Debug.Log("Ovo se menja: Treba da podesis sta se otkljucava na nivou");
                // The character move is put off here. PositionPanel moves it to paramLvlForMoving
                // 0.8 s later, while pauseMovingCauseAnim holds it until then.
                RealSetElements(levelIndex, false);

                ElementsHolder.transform.GetChild(0).GetComponent<Animator>().SetBool("param", true);
                pauseMovingCauseAnim = true;

                // Both delayed handlers are stopped first, so only the newest open or close lets
                // the character go on.
                StopCoroutine("ReturnPanel");
                StopCoroutine("PositionPanel");
                StartCoroutine("PositionPanel");

                time = Time.time;
            }
            else
            {
                Debug.Log("else  if((time + 0.5f) < Time.time)");

                if (!showelementsbool)
                {
                    StartCoroutine("ShowElementsEnum", levelIndex);
                }
            }
        }
        else
        {
            Debug.Log("Ovo se menja: Treba da podesis sta se otkljucava na nivou");
            // Panel already open: refresh its contents and start the walk at once, since there is
            // no animation to wait for.
            RealSetElements(levelIndex, true);
        }
    }

    IEnumerator PositionPanel()
    {
        yield return new WaitForSeconds(0.8f);
        SetJumpingCharacterPosition(paramLvlForMoving);
        pauseMovingCauseAnim = false;
    }

    /// <summary>
    /// Waits 0.5 s, then calls ShowElements again, which checks the toggle guard once more.
    /// </summary>
    IEnumerator ShowElementsEnum(int levelIndex)
    {
        showelementsbool = true;
        yield return new WaitForSeconds(0.5f);
        showelementsbool = false;
        ShowElements(levelIndex);
    }

    /// <summary>
    /// Closes the panel only if it is open and 0.5 s have passed since the last toggle. A close
    /// that comes too early is dropped with no retry.
    /// </summary>
    public void HideElements()
    {
        playtrueanim = false;
        if (ElementsHolder.transform.GetChild(0).GetComponent<Animator>().GetBool("param") &&
        (time + 0.5f) < Time.time)
        {
            // Ovde izlazak
            // Zatvaranje

            //button na false
            // sredjuje da nema dugmica ako je nulti slucaj
            buttonsHolder.gameObject.SetActive(false);

            pauseMovingCauseAnim = true;

            StopCoroutine("PositionPanel");
            StopCoroutine("ReturnPanel");
            StartCoroutine("ReturnPanel");

            ElementsHolder.transform.GetChild(0).GetComponent<Animator>().SetBool("param", false);

            time = Time.time;
        }
    }

    /// <summary>
    /// Runs after a close in the same way PositionPanel runs after an open: when the 0.8 s wait
    /// ends, the character goes on toward paramLvlForMoving.
    /// </summary>
    IEnumerator ReturnPanel()
    {
        yield return new WaitForSeconds(0.8f);
        SetJumpingCharacterPosition(paramLvlForMoving);
        pauseMovingCauseAnim = false;
    }

    /// <summary>
    /// Opens the panel after 0.5 s, unless ShowElements, HideElements or ShowMenuWithoutElements
    /// ran in between and cleared playtrueanim.
    /// </summary>
    IEnumerator PlayTrueAnim(int levelIndex)
    {
        playtrueanim = true;

        yield return new WaitForSeconds(0.5f);

        if (playtrueanim)
        {
            ShowElements(levelIndex);
        }
    }

    void Update()
    {
        // A press records whether it began on the panel collider, and the release then decides
        // what the click was.
        if (Input.GetMouseButtonDown(0))
        {
            tempTransform = null;
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            // ovo je iznad panela
            if (Physics.Raycast(ray, out hit) && hit.transform == elementsHolderCollider)
            {
                tempTransform = elementsHolderCollider;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            Ray ray = HUDCamera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                // Press and release both on the panel collider close the panel. A release on any
                // other hit object, or after a press that missed the panel, goes to KlikNa2DItem
                // by object name.
                if (hit.transform == tempTransform)
                {
                    // ovo je iznad panela
                    if (hit.transform == elementsHolderCollider)
                    {
                        soundCtrl.PustiZvuk(90);
                        HideElements();
                    }
                }
                else
                {
                    KlikNa2DItem(hit.transform.name);
                }
            }
        }

        // Each frame covers characterSpeed of the remaining distance, so the step slows as it
        // nears its end. Within 0.06 units the character snaps and asks for the next step toward
        // paramLvlForMoving, and that call stops the walk once the target is reached.
        if (characterMoving && !pauseMovingCauseAnim)
        {
            JumpingTooth.transform.localPosition = Vector3.Lerp(JumpingTooth.transform.localPosition, toPosition, characterSpeed);

            if (Vector3.Magnitude(JumpingTooth.transform.localPosition - toPosition) < 0.06f)
            {
                Debug.Log("characterMoving");
                JumpingTooth.transform.localPosition = toPosition;
                // podesi opet da se krece
                SetJumpingCharacterPosition(paramLvlForMoving);
            }
        }
        else if (characterMoving && pauseMovingCauseAnim)
        {
            Debug.Log("pauseMovingCauseAnim");
        }
    }


    /// <summary>
    /// Opens the panel with no unlock slots, shows its buttons and focuses nameField. Unlike
    /// ShowElements, it has no 0.5 s guard and does not touch the character.
    /// </summary>
    public void ShowMenuWithoutElements()
    {

        if (ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled == false)
            ElementsHolder.transform.GetChild(0).GetComponent<Animator>().enabled = true;

        elementArrayIndex = 0;

        playtrueanim = false;

        if (!ElementsHolder.transform.GetChild(0).GetComponent<Animator>().GetBool("param"))
        {

            Debug.Log("***************** ako je param negotivan *****************");

            buttonsHolder.gameObject.SetActive(true);

            unlockText.text = string.Empty;

            ElementsHolder.transform.GetChild(0).GetComponent<Animator>().SetBool("param", true);
            DeactivateElements();

            // The focus waits 0.7 s for the open animation. Restarting the coroutine keeps only
            // one focus pending.
            StopCoroutine("EditNameStart");
            StartCoroutine("EditNameStart");
        }
        else
        {
            unlockText.text = string.Empty;

            Debug.Log("***************** ako je param pozitivan *****************");

            nameField.ActivateInputField();

            DeactivateElements();
        }
    }

    IEnumerator EditNameStart()
    {
        yield return new WaitForSeconds(0.7f);
        Debug.Log("***************** EditNameStart ActivateInputField *****************");

        nameField.ActivateInputField();
    }

    void DeactivateElements()
    {
        for (int i = 0; i < elements.Length; i++)
        {
            elements[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Scrolls the map by setting its parent's Y from a per-level table and keeps X and Z. For
    /// example, level 10 gives 62.118. Levels 69 and above, and any value not listed such as 0, use
    /// 3.931252.
    /// </summary>
    void SetMapPositionOpenMenu(int lvl)
    {
        // u zavisnosti od levela pomera celu mapu po Y osi
        float value = 0.0f;
        switch (lvl)
        {
            case 1:
                value = 70.25f;
                break;
            case 2:
                value = 70.25f;
                break;
            case 3:
                value = 70.25f;
                break;
            case 4:
                value = 68.72f;
                break;
            case 5:
                value = 67.7f;
                break;
            case 6:
                value = 67.7f;
                break;
            case 7:
                value = 65.69631f;
                break;
            case 8:
                value = 63.79564f;
                break;
            case 9:
                value = 63.79564f;
                break;
            case 10:
                value = 62.118f;
                break;
            case 11:
                value = 61.06072f;
                break;
            case 12:
                value = 59.71289f;
                break;
            case 13:
                value = 58.93485f;
                break;
            case 14:
                value = 58.1068f;
                break;
            case 15:
                value = 58.05941f;
                break;
            case 16:
                value = 56.23603f;
                break;
            case 17:
                value = 54.40911f;
                break;
            case 18:
                value = 54.40911f;
                break;
            case 19:
                value = 52.65073f;
                break;
            case 20:
                value = 51.63224f;
                break;
            case 21:
                value = 50.97696f;
                break;
            case 22:
                value = 49.80321f;
                break;
            case 23:
                value = 49.23499f;
                break;
            case 24:
                value = 48.59193f;
                break;
            case 25:
                value = 46.65867f;
                break;
            case 26:
                value = 45.75579f;
                break;
            case 27:
                value = 44.48256f;
                break;
            case 28:
                value = 42.89038f;
                break;
            case 29:
                value = 41.94226f;
                break;
            case 30:
                value = 41.94226f;
                break;
            case 31:
                value = 40.69706f;
                break;
            case 32:
                value = 40.00952f;
                break;
            case 33:
                value = 40.00952f;
                break;
            case 34:
                value = 38.49722f;
                break;
            case 35:
                value = 37.42072f;
                break;
            case 36:
                value = 37.42072f;
                break;
            case 37:
                value = 35.66616f;
                break;
            case 38:
                value = 33.90155f;
                break;
            case 39:
                value = 32.43288f;
                break;
            case 40:
                value = 32.43288f;
                break;
            case 41:
                value = 32.43288f;
                break;
            case 42:
                value = 30.31331f;
                break;
            case 43:
                value = 30.31331f;
                break;
            case 44:
                value = 30.31331f;
                break;
            case 45:
                value = 28.14461f;
                break;
            case 46:
                value = 25.95555f;
                break;
            case 47:
                value = 25.95555f;
                break;
            case 48:
                value = 24.52199f;
                break;
            case 49:
                value = 23.27862f;
                break;
            case 50:
                value = 23.27862f;
                break;
            case 51:
                value = 21.23591f;
                break;
            case 52:
                value = 21.23591f;
                break;
            case 53:
                value = 19.95873f;
                break;
            case 54:
                value = 17.94912f;
                break;
            case 55:
                value = 17.94912f;
                break;
            case 56:
                value = 15.91656f;
                break;
            case 57:
                value = 14.23597f;
                break;
            case 58:
                value = 14.23597f;
                break;
            case 59:
                value = 14.23597f;
                break;
            case 60:
                value = 12.19475f;
                break;
            case 61:
                value = 12.19475f;
                break;
            case 62:
                value = 12.19475f;
                break;
            case 63:
                value = 9.761154f;
                break;
            case 64:
                value = 9.761154f;
                break;
            case 65:
                value = 8.328916f;
                break;
            case 66:
                value = 6.739358f;
                break;
            case 67:
                value = 6.739358f;
                break;
            case 68:
                value = 6.739358f;
                break;
            case 69:
                value = 3.931252f;
                break;
            case 70:
                value = 3.931252f;
                break;
            case 71:
                value = 3.931252f;
                break;
            case 72:
                value = 3.931252f;
                break;
            default:
                value = 3.931252f;
                break;
        }

        levels[0].transform.parent.localPosition = new Vector3(levels[0].transform.parent.localPosition.x, value, levels[0].transform.parent.localPosition.z);
    }

    /// <summary>
    /// Plans one step of the walk toward lvl. A target more than 10 buttons away first snaps the
    /// character to 10 buttons short of it. Each call moves currentCharPosIndex one button toward
    /// lvl and sets toPosition there, and Update calls again on arrival. For example, from 3 to 20:
    /// snap to 10, then step through 11 to 20, at speed 0.1 up to 17 and 0.06 after that. At 20,
    /// diff is 0 and the walk stops.
    /// </summary>
    void SetJumpingCharacterPosition(int lvl)
    {
        Debug.Log("na level: " + lvl);

        paramLvlForMoving = lvl;

        int diff = 0;

        if (currentCharPosIndex + 10 < lvl)
        {
            Debug.Log("if(currentCharPosIndex + 10 < lvl) :" + lvl);
            currentCharPosIndex = lvl - 10;
            SetJumpingCharacterPositionInstant(lvl - 10);
            diff = 10;
        }
        else if (currentCharPosIndex - 10 > lvl)
        {
            Debug.Log("else if(currentCharPosIndex - 10 > lvl)" + lvl);
            currentCharPosIndex = lvl + 10;
            SetJumpingCharacterPositionInstant(lvl + 10);
            diff = -10;
        }
        else
        {
            diff = lvl - currentCharPosIndex;
            Debug.Log("na level: else: " + diff);
        }

        if (diff > 0)
        {
            if (diff > 3)
            {
                characterSpeed = 0.1f;
            }
            else
            {
                characterSpeed = 0.06f;
            }

            // ide udesno g
            toPosition = getLevelButtonPosition(lvl - diff + 1);
            // lvl - diff equals currentCharPosIndex, so this is one button forward. The index is
            // updated before the character arrives.
            currentCharPosIndex = lvl - diff + 1;
            characterMoving = true;
            JumpingTooth.GetChild(0).GetComponent<Animator>().SetBool("moving", true);

            Debug.Log("(diff > 0)");
        }
        else if (diff < 0)
        {
            if (diff < -3)
            {
                characterSpeed = 0.1f;
            }
            else
            {
                characterSpeed = 0.06f;
            }

            // ide ulevo g
            toPosition = getLevelButtonPosition(lvl - diff - 1);
            // Mirror of the forward case: one button back.
            currentCharPosIndex = lvl - diff - 1;
            characterMoving = true;
            JumpingTooth.GetChild(0).GetComponent<Animator>().SetBool("moving", true);

            Debug.Log("(diff < 0)");
        }
        else
        {
            Debug.Log("(diff == 0)");
            characterMoving = false;
            JumpingTooth.GetChild(0).GetComponent<Animator>().SetBool("moving", false);
            // diff is 0, so the target is reached. Snapping closes whatever gap the lerp left.
            SetJumpingCharacterPositionInstant(lvl);
        }

        fromPosition = JumpingTooth.transform.localPosition;
    }

    // postavlja Characte na poziciju od lvl-a, lvl je 'Pozicija charaktera'
    void SetJumpingCharacterPositionInstant(int lvl)
    {
        Debug.Log("SetJumpingCharacterPositionInstant na level: " + lvl);
        // The index is stored even when lvl has no matching button, and in that case the character
        // stays where it is.
        currentCharPosIndex = lvl;
        if (lvl < MapButtons.childCount)
        {
            JumpingTooth.transform.localPosition = new Vector3(MapButtons.GetChild(lvl).transform.localPosition.x,
           MapButtons.GetChild(lvl).transform.localPosition.y + 0.85f, 0);
        }
    }

    // vraca poziciju levela kao toPosition za lvl ili fromPosition za lvl
    Vector3 getLevelButtonPosition(int lvl)
    {
        // Uses the same 0.85 offset above the button as the instant placement. lvl must be a valid
        // child index of MapButtons.
        return new Vector3(MapButtons.GetChild(lvl).transform.localPosition.x,
       MapButtons.GetChild(lvl).transform.localPosition.y + 0.85f, 0);
    }

    /// <summary>
    /// Plays the click sound for any name, then opens a room only for the listed object names. Each
    /// group first calls UpaliPrethodnuSobu, then its own room call. Other names do nothing more.
    /// </summary>
    void KlikNa2DItem(string imeObjekta)
    {
        soundCtrl.PustiZvuk(90);

        if (imeObjekta == "0.ZidDnevna" || imeObjekta == "1.KonzolaGames" || imeObjekta == "2.Platna")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliDecorSobuDnevnu();
        }
        else if (imeObjekta == "3.Prozor" || imeObjekta == "4.Frizider" || imeObjekta == "5.KuhinjskiElementi")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliDecorSobuKuhinju();
        }
        else if (imeObjekta == "6.WcSolje" || imeObjekta == "7.Ogledalo")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliDecorSobuKupatilo();
        }
        else if (imeObjekta == "8.Krevet" || imeObjekta == "9.Lampe" || imeObjekta == "18.ProzorSpavaca")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliDecorSobuSpavacu();
        }
        else if (imeObjekta == "10.Kape" || imeObjekta == "11.Naocare" || imeObjekta == "12.Skinovi" || imeObjekta == "13.Kostimi" ||
          imeObjekta == "14.Oci" || imeObjekta == "15.Outfit" || imeObjekta == "16.BradeBrkovi")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliDressUpSobu();
        }
        else if (imeObjekta == "17.Bojankice")
        {
            kontrolaProtoka.UpaliPrethodnuSobu();
            kontrolaProtoka.UpaliBojanke();
        }
    }
}
