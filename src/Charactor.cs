/*
 * Drives a wild animal or rival character. Start copies inspector stats into the base-class
 * setters, sets Behavior Designer variables, and leaves AI, animation and navigation off until the
 * player enters its trigger. Damage arrives through gethit, getPowerhit or QuickDeath, which spend
 * health packs, award XP, report quest kills, advance tutorials and finally tag the object
 * JoinClan or Dead. EatObject consumes a Dead body, JoinClan turns a JoinClan-tagged one into a
 * saved partner, and a delayed initNewAndDestroyOld spawns a replacement at its area. FixedUpdate
 * slowly regenerates health on a timer that each hit restarts.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

public class Charactor : Animal
{
    //Characters Variables
    public int speed;
    /// <summary>
    /// damge, speed, Health and HealthPack are inspector values copied into the base-class setters
    /// in Start; damge is also what Attack deals to the player.
    /// </summary>
    public int damge;
    /// <summary>
    /// Health stays the maximum: current health is read through getHealth, and both regeneration
    /// and health-pack refills restore to this value.
    /// </summary>
    public float Health;
    /// <summary>
    /// Number of extra lives: when current health reaches zero with packs left, one is spent and
    /// health refills to Health instead of dying.
    /// </summary>
    public int HealthPack;
    /// <summary>
    /// How many EatObject calls a Dead body takes before it is removed.
    /// </summary>
    public int DeadPack;
    public bool IsDeath;
    public bool IsAiActive;
    /// <summary>
    /// While true, gethit ignores further damage; gethit clears it again after one second through
    /// ResetHit.
    /// </summary>
    public bool ishit;
    public bool isAttacked;
    public Vector3 HealthBarDisplayHeight;
    public GameObject Follower;
    public string WalkAreaName;
    /// <summary>
    /// Filled in Start with the walk-area objects and handed to the behavior tree as WalkArea.
    /// </summary>
    public SharedGameObjectList AreaList;
    /// <summary>
    /// Amount added per regeneration tick in HealthTimeRecord.
    /// </summary>
    private float HealthIncreaseby = 0.01f;

    //Character components 
    private Controller Player;
    /// <summary>
    /// Health bar UI instance shared by gethit, getPowerhit and DestroyHealthSystem; a new one is
    /// created only when none exists.
    /// </summary>
    GameObject HealthSystem;
    SharedGameObjectList PlayerList;
    public GameObject HitObject;
    public GameObject HitEffect;
    public GameObject ClawEffect;
    LevelManager levelManager;
    public BehaviorTree PartnerAI;
    public BehaviorTree EnemeyAI;

    /// <summary>
    /// Regeneration timer: Start_Helath restarts it on every hit, Update_IncreaseHelath measures
    /// elapsed time, and HealthTimeRecord pays out one tick once Healthdelay has passed.
    /// </summary>
    private float HealthStartTime;
    private float Healthdelay;
    private float HealthcurrentTime;
    private float storeSpeed;
    //General Charactor Methods
    void Start()
    {
        // An object already dead at start skips all setup, so its AI and components are left as
        // they are.
        if (IsDeath)
            return;
        setHealthPack(HealthPack);
        setSpeed(speed);
        setHealth(Health);
        setDamageAmount(damge);

        CharactorAnimator = GetComponent<Animator>();
        if (GameObject.FindWithTag("Player"))
            Player = GameObject.FindWithTag("Player").GetComponent<Controller>();

        if (GameObject.FindWithTag("LevelManager"))
            levelManager=GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>();

        // When this object carries a Controller, the target goes into the separate EnemeyAI tree;
        // otherwise it goes into the tree on this object.
        if (GetComponent<Controller>())
        {
            EnemeyAI.SetVariableValue("PlayerTarget", Player.gameObject);
        }
        else if (transform.GetComponent<BehaviorTree>())
        {
            transform.GetComponent<BehaviorTree>().SetVariableValue("PlayerTarget", Player.gameObject);
        }
        // GetComponentsInChildren includes the named area's own transform, so the area root plus
        // every child is appended to whatever AreaList already holds.
        if (WalkAreaName != string.Empty)
        {
            foreach (Transform sigleAreaObj in GameObject.Find(WalkAreaName).transform.GetComponentsInChildren<Transform>())
            {
                if (sigleAreaObj)
                    AreaList.Value.Add(sigleAreaObj.gameObject);
            }
            transform.GetComponent<BehaviorTree>().SetVariable("WalkArea", AreaList);
        }
        // Follower is given to the tree as its Leader variable.
        if(Follower)
             transform.GetComponent<BehaviorTree>().SetVariableValue("Leader", Follower);
        
        // AI, animator and navigation start disabled; OnTriggerEnter enables them when the player
        // comes into range.
        if (transform.GetComponent<BehaviorTree>())
            GetComponent<BehaviorTree>().enabled = false;
        GetComponent<Animator>().enabled = false;
        if (transform.GetComponent<NavMeshAgent>())
            GetComponent<NavMeshAgent>().enabled = false;
    }

    void LateUpdate()
    {
        // Keeps looking up the Player-tagged Controller each frame until one exists.
        if (!Player)
            if (GameObject.FindWithTag("Player"))
                Player = GameObject.FindWithTag("Player").GetComponent<Controller>();
    }

    /// <summary>
    /// Instant kill that ignores health packs. It drops health to zero and sets ishit, with no
    /// ResetHit scheduled, so later gethit calls are ignored. It then runs the death bookkeeping,
    /// plays the Death animation and freezes the body as Dead.
    /// </summary>
    public void QuickDeath()
    {
        SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Roar");
        setHealth(0f);
        ishit = true;
        IsDeath = true;

        // Only one reward branch runs: an active electric-attack tutorial is completed first;
        // otherwise a Points activity gives 50 XP; otherwise an ElectricAttack activity is
        // reported.
        QuestKillDataSend();
        if(!UserPrefs.IsTutorialFinished && !UserPrefs.UseElectricAttackTutorial &&
            GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().Tutorial==TutorialManager.TutorialState.UseElectricAttack)
        {
            UserPrefs.UseElectricAttackTutorial = true;
            UserPrefs.Save();
            GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().CompleteTutorial();
            SingletonForScripts<QuestManager>.Instance.CheckCompletedActivity("Survival", "ElectricAttack");
        }
        else if (UserPrefs.ActivityName == "Points")
        {
            levelManager.IncreaseInXp(50);
        }
        else if (UserPrefs.ActivityName == "ElectricAttack")
        {
            SingletonForScripts<QuestManager>.Instance.CheckCompletedActivity("Survival", "ElectricAttack");
        }
        // A replacement is spawned eight seconds later while this body stays in place tagged Dead.
        Invoke("initNewAndDestroyOld", 8);
        gameObject.tag = "Dead";
        PlayAnimation("Death");
        // The collider stays on and the rigidbody kinematic, so the body remains where it fell
        // with its collider active.
        GetComponent<CapsuleCollider>().enabled = true;
        GetComponent<Rigidbody>().isKinematic = true;
        gameObject.GetComponent<NavMeshAgent>().enabled = false;
        
        if(SingletonForScripts<QualitySetting>.Instance.Blood)
        {
            GameObject BloodParticalSystem = (GameObject)Instantiate(Resources.Load("Effects/bloodSpread"), transform.position, Quaternion.identity);
            BloodParticalSystem.transform.parent=gameObject.transform;
        }

    }

    /// <summary>
    /// Normal damage entry. At most one call per second takes effect, because ishit blocks further
    /// calls until ResetHit runs.
    /// </summary>
    public void gethit(float damageAmount)
    {
        if (!ishit)
        {
            Start_Helath();
            PlaySound();

            // A health bar is created only if none exists, and DestroyHealthSystem removes it two
            // seconds later.
            if (!this.HealthSystem)
            {
                this.HealthSystem = (GameObject)Instantiate(Resources.Load("UIPrefabs/EnemyHealthBar"), Vector3.zero, Quaternion.identity);
                Invoke("DestroyHealthSystem", 2);
            }
            ishit = true;
            isAttacked = true;
            setHealth(getHealth() - damageAmount);
            // Every accepted hit gives 3 to 6 XP, since Random.Range with ints excludes the upper
            // bound.
            levelManager.IncreaseInXp(Random.Range(3,7));
            Invoke("ResetHit", 1);
            if (HealthSystem)
            {
                HealthSystem.transform.GetChild(0).GetComponent<HealthSystem>().SetReferanceHealth(Health, getHealth(), HealthPack, getHealthPack());
            }

            // Example: with Health 100, one pack and current health 20, a hit of 30 gives -10. The
            // pack count drops to 0 and health refills to 100, so the next lethal hit kills.
            if (getHealth() <= 0)
            {
                if (getHealthPack() > 0)
                {
                    setHealthPack(getHealthPack() - 1);
                    setHealth(Health);
                } else if (!IsDeath)
                {
                    PlaySound();
                    IsDeath = true;
                    levelManager.IncreaseInXp(Constants.XpKillAnimal);
                    QuestKillDataSend();

                    if (!UserPrefs.IsTutorialFinished && !UserPrefs.UseElectricAttackTutorial &&
                        GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().Tutorial == TutorialManager.TutorialState.UseElectricAttack)
                    {
                        UserPrefs.UseElectricAttackTutorial = true;
                        UserPrefs.Save();
                        GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().CompleteTutorial();
                    }
                    // When the attack-animal tutorial is completed here, no replacement is
                    // scheduled; in every other case one spawns after eight seconds.
                    if (!UserPrefs.IsTutorialFinished && !UserPrefs.AttackAnimalTutorial && GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().Tutorial == TutorialManager.TutorialState.AttackAnimal)
                    {
                        UserPrefs.AttackAnimalTutorial = true;
                        UserPrefs.Save();
                        GameObject.FindWithTag("TutorialManager").GetComponent<TutorialManager>().CompleteTutorial();
                    }
                    else
                    {
                        Invoke("initNewAndDestroyOld", 8);
                    }

                    // The health bar is removed at death even if its two-second timer has not
                    // fired.
                    Destroy(HealthSystem);

                    // A character with a Controller, other than the WolfMaleBoss, is left tagged
                    // JoinClan for JoinClan to recruit; everything else becomes a Dead body.
                    if (GetComponent<Controller>() && !gameObject.name.Contains("WolfMaleBoss"))
                        gameObject.tag = "JoinClan";
                    else
                    {
                        // Killing the boss turns off the camera overlay, resets the follow
                        // camera's Y rotation, gives ten times the kill XP and removes the boss
                        // after three seconds.
                        if(gameObject.name.Contains("WolfMaleBoss"))
                        {
                            GameObject.FindWithTag("MainCamera").GetComponent<UnityStandardAssets.ImageEffects.ScreenOverlay>().enabled=false;
                            GameObject.FindWithTag("MainCamera").GetComponent<UnityStandardAssets.Utility.SmoothFollow>().RotationY = 0;
                            levelManager.IncreaseInXp(Constants.XpKillAnimal*10);
                            Destroy(gameObject,3f);
                        }
                        GetComponent<CapsuleCollider>().enabled = true;
                        GetComponent<Rigidbody>().isKinematic = true;
                        gameObject.GetComponent<NavMeshAgent>().enabled = false;
                        gameObject.tag = "Dead";
                        if (SingletonForScripts<QualitySetting>.Instance.Blood)
                        {
                            GameObject BloodParticalSystem = (GameObject)Instantiate(Resources.Load("Effects/bloodSpread"), transform.position, Quaternion.identity);
                            BloodParticalSystem.transform.parent = gameObject.transform;
                        }
                    }
                }
            }
        }

    }

    /// <summary>
    /// Like gethit, but without the ishit gate, so every call applies damage. Its health bar lasts
    /// only 0.05 seconds, there is no tutorial handling, and bosses are recognised by the EnemyBoss
    /// tag instead of by name.
    /// </summary>
    public void getPowerhit(float damageAmount)
    {
       
        if (!this.HealthSystem)
        {
            this.HealthSystem = (GameObject)Instantiate(Resources.Load("UIPrefabs/EnemyHealthBar"), Vector3.zero, Quaternion.identity);
            Invoke("DestroyHealthSystem", 0.05f);
        }
        PlaySound();
        Start_Helath();
        setHealth(getHealth() - damageAmount);
        levelManager.IncreaseInXp(Random.Range(3,7));

        if (HealthSystem)
        {
            HealthSystem.transform.GetChild(0).GetComponent<HealthSystem>().SetReferanceHealth(Health, getHealth(), HealthPack, getHealthPack());
        }
        if (getHealth() <= 0)
        {
            if (getHealthPack() > 0)
            {
                setHealthPack(getHealthPack() - 1);
                setHealth(Health);
            }
            else if (!IsDeath)
            {
                IsDeath = true;
                levelManager.IncreaseInXp(Constants.XpKillAnimal);
                QuestKillDataSend();

                Invoke("initNewAndDestroyOld", 8);
                Destroy(HealthSystem);

                if (GetComponent<Controller>() && !gameObject.CompareTag("EnemyBoss"))
                    gameObject.tag = "JoinClan";

                else
                {
                    GetComponent<CapsuleCollider>().enabled = true;
                    GetComponent<Rigidbody>().isKinematic = true;
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                    gameObject.tag = "Dead";
                    if(SingletonForScripts<QualitySetting>.Instance.Blood)
                    {
                        GameObject BloodParticalSystem = (GameObject)Instantiate(Resources.Load("Effects/bloodSpread"), transform.position, Quaternion.identity);
                        BloodParticalSystem.transform.parent=gameObject.transform;
                    }
                }
            }
        }

    }

    /// <summary>
    /// Spawns a replacement. The "(Clone)" suffix is stripped from the name, so Deer(Clone) becomes
    /// Deer, and if an object called DeerArea exists, Resources/WolfPrefabsRagdoll/Deer is
    /// instantiated at its Cube child and named Deer. This object itself is not destroyed here.
    /// </summary>
    void initNewAndDestroyOld()
    {
        if (GameObject.Find(gameObject.name.Replace("(Clone)", string.Empty) + "Area"))
        {
            GameObject ragdoll = (GameObject)Instantiate(Resources.Load("WolfPrefabsRagdoll/" + gameObject.name.Replace("(Clone)", string.Empty)), GameObject.Find(gameObject.name.Replace("(Clone)", string.Empty) + "Area").transform.FindChild("Cube").position, Quaternion.identity);
            ragdoll.name = gameObject.name.Replace("(Clone)", string.Empty);
        }
    }

    /// <summary>
    /// Each call on a Dead body uses up one DeadPack. With DeadPack 3, the third call hides the
    /// Grab and Eat buttons, untags the body so it cannot be eaten again, lets it fall with a
    /// non-kinematic rigidbody and destroys it two seconds later.
    /// </summary>
    public void EatObject()
    {
        if (gameObject.tag == "Dead")
        {
            DeadPack--;
            if (DeadPack <= 0)
            {
                SingletonForScripts<UIReferenceManager>.Instance.HideButton("Grab");
                DeadPack = 0;
                gameObject.tag = "Untagged";
                SingletonForScripts<UIReferenceManager>.Instance.HideButton("Eat");
                if (gameObject.GetComponent<CapsuleCollider>())
                {
                    gameObject.GetComponent<CapsuleCollider>().enabled = false;
                }
                if (gameObject.GetComponent<NavMeshAgent>())
                {
                    gameObject.GetComponent<NavMeshAgent>().enabled = false;
                }
                if (gameObject.GetComponent<Rigidbody>())
                {
                    gameObject.GetComponent<Rigidbody>().isKinematic = false;
                }
                Destroy(gameObject, 2);
            }
        }
    }

    public void ResetHit()
    {
        ishit = false;
    }

    public void DestroyHealthSystem()
    {
        Destroy(HealthSystem);
    }

    /// <summary>
    /// Deals damge to the player's Controller, first refreshing the PlayerTarget variable the same
    /// way Start does, and shows the hit and claw effects when they are assigned.
    /// </summary>
    public void Attack()
    {
        if (GameObject.FindWithTag("Player"))
        {
            if (GetComponent<Controller>())
            {
                EnemeyAI.SetVariableValue("PlayerTarget", Player.gameObject);
            }
            else if (transform.GetComponent<BehaviorTree>())
            {
                transform.GetComponent<BehaviorTree>().SetVariableValue("PlayerTarget", Player.gameObject);
            }

            PlaySound();
            Player = GameObject.FindWithTag("Player").GetComponent<Controller>();
            HitObject = Player.gameObject;
            Player.gethit(damge);
            if (HitEffect!=null)
                HitEffect.SetActive(true);
            if (ClawEffect!=null)
                ClawEffect.SetActive(true);
        }
    }
    /// <summary>
    /// Regenerates only while alive and below the maximum.
    /// </summary>
    void FixedUpdate()
    {
        if (IsDeath)
            return;
        if (getHealth() < Health)
        {
            Update_IncreaseHelath();
        }
    }

    public void Start_Helath()
    {
        // The tick interval is a tenth of Constants.IncreaseEnemyHealthBy; because every hit calls
        // this, the wait restarts and regeneration pauses while damage keeps coming.
        Healthdelay = Constants.IncreaseEnemyHealthBy / 10;
        HealthStartTime = Time.time;
    }

    public void Update_IncreaseHelath()
    {
        HealthcurrentTime = Time.time - HealthStartTime;
        IncreseInHealth(HealthTimeRecord());
    }

    /// <summary>
    /// Returns HealthIncreaseby and restarts the timer once the elapsed time exceeds Healthdelay,
    /// otherwise 0, so health grows by 0.01 per interval rather than per frame.
    /// </summary>
    public float HealthTimeRecord()
    {
        if (HealthcurrentTime > Healthdelay)
        {
            HealthcurrentTime = 0f;
            HealthStartTime = Time.time;
            return HealthIncreaseby;
        }
        return 0f;
    }

    public void IncreseInHealth(float Value)
    {

        // Zero or negative health is never raised here, and the result is clamped: 99.995 plus
        // 0.01 ends at 100 when Health is 100.
        if (getHealth() > 0)
        {
            setHealth(getHealth() + Value);
            if (getHealth() >= Health)
            {
                setHealth(Health);
            }
        }

    }

    /// <summary>
    /// Turns this recruitable character into a saved partner. It picks a random name from
    /// Constants.Lion_Names and spawns the male or female partner prefab at this transform
    /// according to isFemale. It then saves both partner and player data and destroys this object,
    /// so it needs a Controller here.
    /// </summary>
    public void JoinClan()
    {
        string partnerName = Constants.Lion_Names[Random.Range(0, Constants.Lion_Names.Length)];
        if (!GetComponent<Controller>().isFemale)
        {
            GameObject MyPartner = (GameObject)Instantiate(Resources.Load("Prefabs/UltimateTiger_Player_PartnerMale"), transform.position, transform.rotation);
            MyPartner.GetComponent<Controller>().Name = partnerName;
            MyPartner.name = partnerName;
            // DataKey is the object name plus a new GUID, so partners from same-named animals keep
            // their own saves.
            MyPartner.GetComponent<Controller>().DataKey = gameObject.name + System.Guid.NewGuid();
            MyPartner.GetComponent<Controller>().SaveData();
        }
        else if (GetComponent<Controller>().isFemale)
        {
            GameObject MyPartner = (GameObject)Instantiate(Resources.Load("Prefabs/UltimateTiger_Player_PartnerFemale"), transform.position, transform.rotation);
            MyPartner.GetComponent<Controller>().Name = partnerName;
            MyPartner.name = partnerName;
            MyPartner.GetComponent<Controller>().DataKey = gameObject.name + System.Guid.NewGuid();
            MyPartner.GetComponent<Controller>().SaveData();
        }
        GameObject.FindWithTag("Player").GetComponent<Controller>().SaveData();
        Destroy(gameObject);
    }

    /// <summary>
    /// A Points activity reports to Points, any other to Survival under this object's name; every
    /// kill also reports to Fight under the name.
    /// </summary>
    private void QuestKillDataSend()
    {
        if (UserPrefs.ActivityName == "Points")
        {
            SingletonForScripts<QuestManager>.Instance.CheckCompletedActivity("Points", "Points");
        }
        else
        {
            SingletonForScripts<QuestManager>.Instance.CheckCompletedActivity("Survival", gameObject.name);
        }
        SingletonForScripts<QuestManager>.Instance.CheckCompletedActivity("Fight", gameObject.name);
    }

    void OnTriggerEnter(Collider other)
    {
        // Entering the trigger wakes the AI only while alive, but leaving always switches it off.
        if (other.gameObject.tag == "Player" && !IsDeath)
            SwitchAi(true);
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player")
            SwitchAi(false);
    }

    /// <summary>
    /// Toggles the behavior tree, animator and NavMeshAgent together and records the state in
    /// IsAiActive; the tree and agent are optional, the Animator is not.
    /// </summary>
    void SwitchAi(bool active)
    {
        IsAiActive = active;
        if (transform.GetComponent<BehaviorTree>())
            GetComponent<BehaviorTree>().enabled = active;
        GetComponent<Animator>().enabled = active;
        if (transform.GetComponent<NavMeshAgent>())
            GetComponent<NavMeshAgent>().enabled = active;
    }

    public void PlaySound()
    {
        // No sound plays while any PopUp-tagged object exists.
        if (GameObject.FindWithTag("PopUp"))
            return;
        // Each check is an independent substring test, so a name matching several keys plays every
        // matching sound: Lioness also matches Lion, and PolarBear also matches Bear.
        if (gameObject.name.Contains("Lion"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Roar");
        }
        if (gameObject.name.Contains("Lioness"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Roar");
        }
        if (gameObject.name.Contains("Stag"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Stag");
        }
        if (gameObject.name.Contains("Goat"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Goat");
        }
        if (gameObject.name.Contains("Deer"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Deer");
        }
        if (gameObject.name.Contains("Gazelle"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Stag");
        }
        if (gameObject.name.Contains("RHINOCEROS"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Rhino");
        }
        if (gameObject.name.Contains("Lioness"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Lioness");
        }
        if (gameObject.name.Contains("Elephant"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Elephant");
        }
        if (gameObject.name.Contains("Zebra"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Zebra");
        }

        if (gameObject.name.Contains("Fox"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Fox");
        }
        if (gameObject.name.Contains("Leopard"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Leopard");
        }
        if (gameObject.name.Contains("Tiger"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Leopard");
        }
        if (gameObject.name.Contains("Hyena"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Hyena");
        }
        if (gameObject.name.Contains("Rabbit"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Rabbit");
        }
        if (gameObject.name.Contains("Rabbit"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Rabbit");
        }
        if (gameObject.name.Contains("Buffalo"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Buffalo");
        }
        if (gameObject.name.Contains("Bear"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Attack");
        }

        if (gameObject.name.Contains("Couger"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Attack");
        }
        if (gameObject.name.Contains("PolarBear"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Attack");
        }
        if (gameObject.name.Contains("WolfWild"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("WolfWild");
        }
        if (gameObject.name.Contains("wilddog"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Dog");
        }

        if (gameObject.name.Contains("Goat"))
        {
            SingletonForScripts<SoundManager>.Instance.playAnimalSound ("Goat");
        }
    }

    public void FightEffectSound()
    {
        SingletonForScripts<SoundManager>.Instance.playGameEffectSound ("FightEffect");
    }

}
