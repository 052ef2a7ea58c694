/*
 * Runs a scripted tutorial of thirteen target-shooting missions, then hands control to the regular
 * game. Start turns off the game logic and spawner objects, begins mission 1 and schedules the
 * delayed activation of the gun and map parts. Each mission method spawns barrel targets from one
 * shared prefab at its own spawn points, shows its marks and label, shows one HUD weapon button
 * and enables one weapon. Every frame, Update counts the barrels still alive; when none remain it
 * advances the shared mission counter and calls StartMission. StartMission first resets every
 * mark, label, HUD item, weapon and the money, then dispatches to the next mission. After mission
 * 13 the default branch restores the full HUD and gameplay and deactivates this component's
 * object.
 */
using UnityEngine;

using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// StartMission dereferences every mark, label, HUD object and weapon field on each mission change,
/// so all of them must be assigned in the scene even though Start checks only some of them.
/// </summary>
public class TutorialLogic : MonoBehaviour
{
    /// <summary>
    /// HUD weapon and ability buttons. StartMission hides all of them, each mission shows the one
    /// button for its weapon, and LastMission shows them all.
    /// </summary>
    public GameObject hudMachineGun1;
    public GameObject hudMachineGun2;
    public GameObject hudMachineGun3;
    public GameObject hudRockets1;
    public GameObject hudRockets2;
    public GameObject hudRockets3;
    public GameObject hudAOERockets;
    public GameObject hudAOEFlametower;
    public GameObject hudHeal;
    public GameObject hudShield;
    public GameObject hudSlowdown;

    /// <summary>
    /// These stay hidden through the tutorial missions, except hudMoney in mission 13, and
    /// LastMission shows them.
    /// </summary>
    public GameObject hudReload;
    public GameObject hudHPBar;
    public GameObject hudTimer;
    public GameObject hudMoney;
    /// <summary>
    /// Update rewrites moneyField from PlayerData.money every frame, and pauseController drives the
    /// Escape toggle there.
    /// </summary>
    public UILabel moneyField;
    public PauseController pauseController;

    /// <summary>
    /// Hidden while the game is paused and shown otherwise; the state is rechecked every frame.
    /// </summary>
    public GameObject hudDialogs;

    public GunController gun;

    /// <summary>
    /// The six weapons the missions hand out. Each mission change reloads all of them and clears
    /// isActive, then each tutorial mission turns exactly one back on.
    /// </summary>
    public Weapon machineGun1;
    public Weapon machineGun2;
    public Weapon machineGun3;
    public Weapon rockets1;
    public Weapon rockets2;
    public Weapon rockets3;

    /// <summary>
    /// Cloned for every target. Update treats a mission as complete once every clone tracked in
    /// barrels has been destroyed.
    /// </summary>
    public TutorialUnit barrelPrefab;

    /// <summary>
    /// Per-mission scene objects: the mN label and mNMark objects are shown only during mission N,
    /// and mNBarrelKPos gives the spawn position of barrel K of that mission.
    /// </summary>
    public UILabel m1Label;
    public GameObject m1Mark1;
    public Transform m1Barrel1Pos;

    public UILabel m2Label;
    public GameObject m2Mark1;
    public Transform m2Barrel1Pos;
    public GameObject m2Mark2;
    public Transform m2Barrel2Pos;
    public GameObject m2Mark3;
    public Transform m2Barrel3Pos;

    public UILabel m3Label;
    public GameObject m3Mark1;
    public Transform m3Barrel1Pos;
    public Transform m3Barrel2Pos;
    public Transform m3Barrel3Pos;
    public Transform m3Barrel4Pos;
    public Transform m3Barrel5Pos;
    public Transform m3Barrel6Pos;

    public UILabel m4Label;
    public GameObject m4Mark1;
    public GameObject m4Mark2;
    public Transform m4Barrel1Pos;
    public Transform m4Barrel2Pos;
    public Transform m4Barrel3Pos;
    public Transform m4Barrel4Pos;
    public Transform m4Barrel5Pos;
    public Transform m4Barrel6Pos;

    public UILabel m5Label;
    public GameObject m5Mark1;
    public Transform m5Barrel1Pos;
    public Transform m5Barrel2Pos;

    public UILabel m6Label;
    public GameObject m6Mark1;
    public GameObject m6Mark2;
    public GameObject m6Mark3;
    public Transform m6Barrel1Pos;
    public Transform m6Barrel2Pos;
    public Transform m6Barrel3Pos;
    public Transform m6Barrel4Pos;
    public Transform m6Barrel5Pos;
    public Transform m6Barrel6Pos;

    public UILabel m7Label;
    public GameObject m7Mark1;
    public Transform m7Barrel1Pos;
    public Transform m7Barrel2Pos;
    public Transform m7Barrel3Pos;

    public UILabel m8Label;
    public GameObject m8Mark1;
    public GameObject m8Mark2;
    public GameObject m8Mark3;
    public Transform m8Barrel1Pos;
    public Transform m8Barrel2Pos;
    public Transform m8Barrel3Pos;
    public Transform m8Barrel4Pos;
    public Transform m8Barrel5Pos;
    public Transform m8Barrel6Pos;
    public Transform m8Barrel7Pos;
    public Transform m8Barrel8Pos;
    public Transform m8Barrel9Pos;

    public UILabel m9Label;
    public GameObject m9Mark1;
    public Transform m9Barrel1Pos;
    public Transform m9Barrel2Pos;
    public Transform m9Barrel3Pos;

    public UILabel m10Label;
    public GameObject m10Mark1;
    public GameObject m10Mark2;
    public Transform m10Barrel1Pos;
    public Transform m10Barrel2Pos;
    public Transform m10Barrel3Pos;
    public Transform m10Barrel4Pos;
    public Transform m10Barrel5Pos;
    public Transform m10Barrel6Pos;

    public UILabel m11Label;
    public GameObject m11Mark1;
    public Transform m11Barrel1Pos;
    public Transform m11Barrel2Pos;
    public Transform m11Barrel3Pos;

    public UILabel m12Label;
    public GameObject m12Mark1;
    public GameObject m12Mark2;
    public Transform m12Barrel1Pos;
    public Transform m12Barrel2Pos;
    public Transform m12Barrel3Pos;
    public Transform m12Barrel4Pos;
    public Transform m12Barrel5Pos;
    public Transform m12Barrel6Pos;

    /// <summary>
    /// Mission 13 has the largest set, with sixteen marks and sixteen spawn points.
    /// </summary>
    public UILabel m13Label;
    public GameObject m13Mark1;
    public GameObject m13Mark2;
    public GameObject m13Mark3;
    public GameObject m13Mark4;
    public GameObject m13Mark5;
    public GameObject m13Mark6;
    public GameObject m13Mark7;
    public GameObject m13Mark8;
    public GameObject m13Mark9;
    public GameObject m13Mark10;
    public GameObject m13Mark11;
    public GameObject m13Mark12;
    public GameObject m13Mark13;
    public GameObject m13Mark14;
    public GameObject m13Mark15;
    public GameObject m13Mark16;
    public Transform m13Barrel1Pos;
    public Transform m13Barrel2Pos;
    public Transform m13Barrel3Pos;
    public Transform m13Barrel4Pos;
    public Transform m13Barrel5Pos;
    public Transform m13Barrel6Pos;
    public Transform m13Barrel7Pos;
    public Transform m13Barrel8Pos;
    public Transform m13Barrel9Pos;
    public Transform m13Barrel10Pos;
    public Transform m13Barrel11Pos;
    public Transform m13Barrel12Pos;
    public Transform m13Barrel13Pos;
    public Transform m13Barrel14Pos;
    public Transform m13Barrel15Pos;
    public Transform m13Barrel16Pos;

    /// <summary>
    /// Shown only by LastMission, after the thirteen missions.
    /// </summary>
    public UILabel lastLabel;

    /// <summary>
    /// Start deactivates both objects so they stay off during the tutorial missions; LastMission
    /// turns them back on.
    /// </summary>
    public GameLogic gameLogic;
    public Spawner spawner;

    /// <summary>
    /// LoadParts activates these lazily, gunModelParts first and mapBGParts 0.1 seconds later. An
    /// empty array simply activates nothing.
    /// </summary>
    public GameObject[] gunModelParts = {};
    public GameObject[] mapBGParts = {};
    public float showPartsTime = 1.0f; // gun and map textures loads after 1 second

    /// <summary>
    /// One-based mission index. Update pre-increments it when a mission's barrels are gone, so
    /// after 13 it reaches 14 and StartMission takes its default branch.
    /// </summary>
    private int currentMission = 1;
    /// <summary>
    /// Latch that lets the mission 13 reaction in Update run only once; nothing resets it
    /// afterwards.
    /// </summary>
    private bool m13Trigger = false;

    /// <summary>
    /// Barrels spawned for the current mission. Entries stay in the list after a barrel dies.
    /// Unity's overloaded equality makes a destroyed object compare equal to null, and Update
    /// relies on that to count survivors.
    /// </summary>
    private List<TutorialUnit> barrels = new List<TutorialUnit>();

    void Start()
    {
        // init check
        if (hudMachineGun1 == null || hudMachineGun2 == null || hudMachineGun3 == null ||
            hudRockets1 == null || hudRockets2 == null || hudRockets3 == null ||
            hudAOERockets == null || hudAOEFlametower == null || hudHeal == null || hudShield == null || hudSlowdown == null ||
            hudReload == null || hudHPBar == null || hudTimer == null || hudMoney == null ||
            gameLogic == null || spawner == null || gun == null || machineGun1 == null || machineGun2 == null ||
            machineGun3 == null || rockets1 == null || rockets2 == null || rockets3 == null || barrelPrefab == null ||
            m1Mark1 == null || m1Barrel1Pos == null)
        {
            throw new System.Exception("TutorialLogic: not all initialize!");
        }

        // init game
        gameLogic.gameObject.SetActive(false);
        spawner.gameObject.SetActive(false);

        // Update advances from this value, so currentMission must equal the id passed to
        // StartMission.
        currentMission = 1;
        StartMission(currentMission);


        // load gun and map with delay
        Invoke("ShowLazyLoadParts", showPartsTime);
    }
	/// <summary>
	/// Runs every frame. It toggles pause on Escape, syncs the dialogs and money text, handles the
	/// mission 13 latch and then checks whether the current mission is complete.
	/// </summary>
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!pauseController.IsGamePaused())
            {
                pauseController.PauseGame();
            }
            else
            {
                pauseController.UnPauseGame();
            }
        }

        // hudDialogs follows the pause state every frame, so any other code that toggles it is
        // overridden on the next frame.
        if (pauseController.IsGamePaused())
        {
            hudDialogs.SetActive(false);
        }
        else
        {
            hudDialogs.SetActive(true);
        }


        // The money is cast to int before being turned into text, so the label shows a whole
        // number, refreshed every frame.
        moneyField.text = "" + (int)PlayerData.money;





        // Mission 13 starts with money at 40. On the first frame that machineGun2.CanActivate()
        // returns false, the latch is set, money drops to 0 and the machine gun 1 HUD button
        // appears beside the machine gun 2 button.
        if (currentMission == 13 && !m13Trigger && !machineGun2.CanActivate())
        {
            m13Trigger = true;
            PlayerData.money = 0;

            hudMachineGun1.SetActive(true);
        }


        // test complete mission
        int barrelsCount = 0;
        // Counts live barrels. Both checks rely on Unity's overloaded comparison, which reports
        // destroyed objects as null. The count runs even while the game is paused.
        foreach (TutorialUnit barrel in barrels)
        {
            if (barrel != null && barrel.gameObject != null)
            {
                ++barrelsCount;
            }
        }

        // Example: mission 1 spawns one barrel. Once it is destroyed the count is 0,
        // currentMission becomes 2, and StartMission(2) spawns three barrels, so the next frame
        // counts 3. After mission 13 the counter becomes 14 and the tutorial ends.
        if (barrelsCount == 0)
        {
            StartMission(++currentMission);
        }
	}
    void OnGUI()
    {

    }

    /// <summary>
    /// Reached only through the string-named Invoke in Start, after showPartsTime seconds. Renaming
    /// this method breaks that call without any compile error.
    /// </summary>
    private void ShowLazyLoadParts()
    {
        StartCoroutine(LoadParts());
    }
    /// <summary>
    /// Activates every gun model part at once, then waits and activates the map background parts. A
    /// null array element throws and stops the coroutine before the remaining parts are shown.
    /// </summary>
    private IEnumerator LoadParts()
    {
        foreach (GameObject go in gunModelParts)
        {
            go.SetActive(true);
        }
        // WaitForSeconds follows Time.timeScale, so a zero time scale holds the map parts back
        // until time runs again.
        yield return new WaitForSeconds(0.1f);
        foreach (GameObject go in mapBGParts)
        {
            go.SetActive(true);
        }
    }

    /// <summary>
    /// Clears the scene to a blank state, then builds mission id. The reset must come first,
    /// because each mission method only turns its own marks, label, HUD button and weapon on and
    /// expects everything else to be off.
    /// </summary>
    private void StartMission(int id)
    {
        m1Mark1.SetActive(false);
        m2Mark1.SetActive(false);
        m2Mark2.SetActive(false);
        m2Mark3.SetActive(false);
        m3Mark1.SetActive(false);
        m4Mark1.SetActive(false);
        m4Mark2.SetActive(false);
        m5Mark1.SetActive(false);
        m6Mark1.SetActive(false);
        m6Mark2.SetActive(false);
        m6Mark3.SetActive(false);
        m7Mark1.SetActive(false);
        m8Mark1.SetActive(false);
        m8Mark2.SetActive(false);
        m8Mark3.SetActive(false);
        m9Mark1.SetActive(false);
        m10Mark1.SetActive(false);
        m10Mark2.SetActive(false);
        m11Mark1.SetActive(false);
        m12Mark1.SetActive(false);
        m12Mark2.SetActive(false);
        m13Mark1.SetActive(false);
        m13Mark2.SetActive(false);
        m13Mark3.SetActive(false);
        m13Mark4.SetActive(false);
        m13Mark5.SetActive(false);
        m13Mark6.SetActive(false);
        m13Mark7.SetActive(false);
        m13Mark8.SetActive(false);
        m13Mark9.SetActive(false);
        m13Mark10.SetActive(false);
        m13Mark11.SetActive(false);
        m13Mark12.SetActive(false);
        m13Mark13.SetActive(false);
        m13Mark14.SetActive(false);
        m13Mark15.SetActive(false);
        m13Mark16.SetActive(false);

        m1Label.gameObject.SetActive(false);
        m2Label.gameObject.SetActive(false);
        m3Label.gameObject.SetActive(false);
        m4Label.gameObject.SetActive(false);
        m5Label.gameObject.SetActive(false);
        m6Label.gameObject.SetActive(false);
        m7Label.gameObject.SetActive(false);
        m8Label.gameObject.SetActive(false);
        m9Label.gameObject.SetActive(false);
        m10Label.gameObject.SetActive(false);
        m11Label.gameObject.SetActive(false);
        m12Label.gameObject.SetActive(false);
        m13Label.gameObject.SetActive(false);
        lastLabel.gameObject.SetActive(false);

        // Drops entries whose barrels are already destroyed, then destroys any still alive so no
        // target carries into the next mission. Unity defers Destroy to the end of the frame, so
        // those entries only read as null from the next frame on.
        barrels.RemoveAll(o => o == null || o.gameObject == null);
        foreach (TutorialUnit barrel in barrels)
        {
            Destroy(barrel.gameObject);
        }



        // Hides every HUD element, so a mission only shows what its own method enables.
        hudMachineGun1.SetActive(false);
        hudMachineGun2.SetActive(false);
        hudMachineGun3.SetActive(false);
        hudRockets1.SetActive(false);
        hudRockets2.SetActive(false);
        hudRockets3.SetActive(false);
        hudAOERockets.SetActive(false);
        hudAOEFlametower.SetActive(false);
        hudHeal.SetActive(false);
        hudShield.SetActive(false);
        hudSlowdown.SetActive(false);
        hudReload.SetActive(false);
        hudHPBar.SetActive(false);
        hudTimer.SetActive(false);
        hudMoney.SetActive(false);

        // Each weapon is reloaded and disabled, so the next mission starts with reloaded weapons
        // and only the one weapon it enables.
        machineGun1.Reload();
        machineGun1.isActive = false;
        machineGun2.Reload();
        machineGun2.isActive = false;
        machineGun3.Reload();
        machineGun3.isActive = false;
        rockets1.Reload();
        rockets1.isActive = false;
        rockets2.Reload();
        rockets2.isActive = false;
        rockets3.Reload();
        rockets3.isActive = false;

        // Cleared here, then each mission method sets its own amount: 10000 for missions 1 to 12,
        // 40 for mission 13 and 100 in LastMission.
        PlayerData.money = 0;

        switch (id)
        {
            case 1:
                Mission1();
                break;
            case 2:
                Mission2();
                break;
            case 3:
                Mission3();
                break;
            case 4:
                Mission4();
                break;
            case 5:
                Mission5();
                break;
            case 6:
                Mission6();
                break;
            case 7:
                Mission7();
                break;
            case 8:
                Mission8();
                break;
            case 9:
                Mission9();
                break;
            case 10:
                Mission10();
                break;
            case 11:
                Mission11();
                break;
            case 12:
                Mission12();
                break;
            case 13:
                Mission13();
                break;
            // Any id outside 1 to 13 ends the tutorial; Update reaches this branch with 14.
            // LastMission hands over to the regular game. Deactivating this object then stops
            // Update, so currentMission never advances again.
            default:
                LastMission();

                gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Shows mission 1's mark, spawns its single barrel, sets money to 10000, enables machine gun 1
    /// and shows its button and label. The other mission methods follow this same pattern with
    /// their own marks, spawn points and weapon.
    /// </summary>
    private void Mission1()
    {
        m1Mark1.SetActive(true);

        // Instantiate on a component returns the matching component on the clone, so the cast
        // holds. The barrel spawns with identity rotation.
        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m1Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        PlayerData.money = 10000;
        machineGun1.isActive = true;

        hudMachineGun1.SetActive(true);
        m1Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Three barrels, again with machine gun 1.
    /// </summary>
    private void Mission2()
    {
        m2Mark1.SetActive(true);
        m2Mark2.SetActive(true);
        m2Mark3.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m2Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m2Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m2Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);


        PlayerData.money = 10000;
        machineGun1.isActive = true;

        hudMachineGun1.SetActive(true);
        m2Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Six barrels, introducing machine gun 2.
    /// </summary>
    private void Mission3()
    {
        m3Mark1.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m3Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);

        PlayerData.money = 10000;
        machineGun2.isActive = true;

        hudMachineGun2.SetActive(true);
        m3Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Six barrels at new spawn points, still with machine gun 2.
    /// </summary>
    private void Mission4()
    {
        m4Mark1.SetActive(true);
        m4Mark2.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m4Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);



        PlayerData.money = 10000;
        machineGun2.isActive = true;

        hudMachineGun2.SetActive(true);
        m4Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Two barrels, introducing machine gun 3.
    /// </summary>
    private void Mission5()
    {
        m5Mark1.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m5Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m5Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        PlayerData.money = 10000;
        machineGun3.isActive = true;

        hudMachineGun3.SetActive(true);
        m5Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Six barrels with machine gun 3.
    /// </summary>
    private void Mission6()
    {
        m6Mark1.SetActive(true);
        m6Mark2.SetActive(true);
        m6Mark3.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m6Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);



        PlayerData.money = 10000;
        machineGun3.isActive = true;

        hudMachineGun3.SetActive(true);
        m6Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Three barrels, introducing the first rocket weapon.
    /// </summary>
    private void Mission7()
    {
        m7Mark1.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m7Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m7Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m7Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        PlayerData.money = 10000;
        rockets1.isActive = true;

        hudRockets1.SetActive(true);
        m7Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Nine barrels with rockets1.
    /// </summary>
    private void Mission8()
    {
        m8Mark1.SetActive(true);
        m8Mark2.SetActive(true);
        m8Mark3.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);

        TutorialUnit b7 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel7Pos.position, Quaternion.identity);
        barrels.Add(b7);

        TutorialUnit b8 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel8Pos.position, Quaternion.identity);
        barrels.Add(b8);

        TutorialUnit b9 = (TutorialUnit)Instantiate(barrelPrefab, m8Barrel9Pos.position, Quaternion.identity);
        barrels.Add(b9);


        PlayerData.money = 10000;
        rockets1.isActive = true;

        hudRockets1.SetActive(true);
        m8Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Three barrels, introducing rockets2.
    /// </summary>
    private void Mission9()
    {
        m9Mark1.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m9Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m9Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m9Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);


        PlayerData.money = 10000;
        rockets2.isActive = true;

        hudRockets2.SetActive(true);
        m9Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Six barrels with rockets2.
    /// </summary>
    private void Mission10()
    {
        m10Mark1.SetActive(true);
        m10Mark2.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m10Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);

        PlayerData.money = 10000;
        rockets2.isActive = true;

        hudRockets2.SetActive(true);
        m10Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Three barrels, introducing rockets3.
    /// </summary>
    private void Mission11()
    {
        m11Mark1.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m11Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m11Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m11Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);


        PlayerData.money = 10000;
        rockets3.isActive = true;

        hudRockets3.SetActive(true);
        m11Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Six barrels with rockets3.
    /// </summary>
    private void Mission12()
    {
        m12Mark1.SetActive(true);
        m12Mark2.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m12Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);


        PlayerData.money = 10000;
        rockets3.isActive = true;

        hudRockets3.SetActive(true);
        m12Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sixteen barrels with machine gun 2. This is the only mission that starts with a small budget
    /// and shows the money display.
    /// </summary>
    private void Mission13()
    {
        m13Mark1.SetActive(true);
        m13Mark2.SetActive(true);
        m13Mark3.SetActive(true);
        m13Mark4.SetActive(true);
        m13Mark5.SetActive(true);
        m13Mark6.SetActive(true);
        m13Mark7.SetActive(true);
        m13Mark8.SetActive(true);
        m13Mark9.SetActive(true);
        m13Mark10.SetActive(true);
        m13Mark11.SetActive(true);
        m13Mark12.SetActive(true);
        m13Mark13.SetActive(true);
        m13Mark14.SetActive(true);
        m13Mark15.SetActive(true);
        m13Mark16.SetActive(true);

        TutorialUnit b1 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel1Pos.position, Quaternion.identity);
        barrels.Add(b1);

        TutorialUnit b2 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel2Pos.position, Quaternion.identity);
        barrels.Add(b2);

        TutorialUnit b3 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel3Pos.position, Quaternion.identity);
        barrels.Add(b3);

        TutorialUnit b4 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel4Pos.position, Quaternion.identity);
        barrels.Add(b4);

        TutorialUnit b5 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel5Pos.position, Quaternion.identity);
        barrels.Add(b5);

        TutorialUnit b6 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel6Pos.position, Quaternion.identity);
        barrels.Add(b6);

        TutorialUnit b7 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel7Pos.position, Quaternion.identity);
        barrels.Add(b7);

        TutorialUnit b8 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel8Pos.position, Quaternion.identity);
        barrels.Add(b8);

        TutorialUnit b9 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel9Pos.position, Quaternion.identity);
        barrels.Add(b9);

        TutorialUnit b10 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel10Pos.position, Quaternion.identity);
        barrels.Add(b10);

        TutorialUnit b11 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel11Pos.position, Quaternion.identity);
        barrels.Add(b11);

        TutorialUnit b12 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel12Pos.position, Quaternion.identity);
        barrels.Add(b12);

        TutorialUnit b13 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel13Pos.position, Quaternion.identity);
        barrels.Add(b13);

        TutorialUnit b14 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel14Pos.position, Quaternion.identity);
        barrels.Add(b14);

        TutorialUnit b15 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel15Pos.position, Quaternion.identity);
        barrels.Add(b15);

        TutorialUnit b16 = (TutorialUnit)Instantiate(barrelPrefab, m13Barrel16Pos.position, Quaternion.identity);
        barrels.Add(b16);


        // The budget of 40 works together with the latch in Update, which zeroes the money and
        // shows the machine gun 1 button once machineGun2.CanActivate() returns false.
        PlayerData.money = 40;
        hudMoney.SetActive(true);
        machineGun2.isActive = true;

        hudMachineGun2.SetActive(true);
        m13Label.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows every HUD element, reactivates the game logic and spawner, enables only machine gun 1
    /// and sets money to 100. StartMission deactivates this object right after this call.
    /// </summary>
    private void LastMission()
    {
        hudMachineGun1.SetActive(true);
        hudMachineGun2.SetActive(true);
        hudMachineGun3.SetActive(true);
        hudRockets1.SetActive(true);
        hudRockets2.SetActive(true);
        hudRockets3.SetActive(true);
        hudAOERockets.SetActive(true);
        hudAOEFlametower.SetActive(true);
        hudHeal.SetActive(true);
        hudShield.SetActive(true);
        hudSlowdown.SetActive(true);
        hudReload.SetActive(true);
        hudHPBar.SetActive(true);
        hudTimer.SetActive(true);
        hudMoney.SetActive(true);

        gameLogic.gameObject.SetActive(true);
        spawner.gameObject.SetActive(true);

        machineGun1.isActive = true;

        PlayerData.money = 100;
        lastLabel.gameObject.SetActive(true);
    }
}
