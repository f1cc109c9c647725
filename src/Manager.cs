/*
 * Acts as a service locator for the level's scene components: Awake caches each one with
 * FindObjectOfType, and every accessor searches again when its cached reference is null or the
 * component has been destroyed. Money, JC, FC and ED can also be assigned, which lets components
 * register themselves, as FridgeController does in Start. Components created after Awake are
 * picked up only through the lazy search in the getters.
 */
using UnityEngine;
using dalreno;

public class Manager : Singleton<Manager>
{
    private CamNav camNav;
    private UIManager ui;
    private MissionControl mission;
    private MoneyMaker moneyMaker;
    private BillingManager billing;
    private QualityManager quality;
    private StatManager stats;
    private SpawnManager spawn;
    private PimpManager pimp;
    private JarController jc;
    private FridgeController fc;
    private EdibleDisplay ed;
	
	void Awake()
	{
		camNav = FindObjectOfType<CamNav>();
        ui = FindObjectOfType<UIManager>();
        mission = FindObjectOfType<MissionControl>();
        moneyMaker = FindObjectOfType<MoneyMaker>();
        quality = FindObjectOfType<QualityManager>();
        // BillingManager comes from its own singleton accessor instead of a scene search.
        billing = BillingManager.Instance;
        stats = FindObjectOfType<StatManager>();
        spawn = FindObjectOfType<SpawnManager>();
        pimp = FindObjectOfType<PimpManager>();
		jc = FindObjectOfType<JarController>();
		fc = FindObjectOfType<FridgeController>();
		ed = FindObjectOfType<EdibleDisplay>();
    }

	public UIManager UI
	{
		get
		{
			// Unity's overloaded bool test is false for destroyed objects too, so a reference from
			// an unloaded scene triggers a fresh search.
			if (!ui)
			{
				ui = FindObjectOfType<UIManager>();
			}
			return ui;
		}
	}

    public CamNav Cam
    {
        get
        {
            if(!camNav)
            {
                camNav = FindObjectOfType<CamNav>();
            }
            return camNav;
        }
    }

    public MissionControl MC
    {
        get
        {
            if (!mission)
            {
                mission = FindObjectOfType<MissionControl>();
            }
            return mission;
        }
    }

    public QualityManager Quality
    {
        get
        {
            if (!quality)
            {
                quality = FindObjectOfType<QualityManager>();
            }
            return quality;
        }
    }

    public MoneyMaker Money
    {
        get
        {
            if (!moneyMaker)
            {
                moneyMaker = FindObjectOfType<MoneyMaker>();
            }
            return moneyMaker;
        }
        set
        {
            // Assigning null here makes the getter search the scene on the next read.
            moneyMaker = value;
        }
    }

    public StatManager Stats
    {
        get
        {
            if (!stats)
            {
                stats = FindObjectOfType<StatManager>();
            }
            return stats;
        }
    }

    public SpawnManager Spawn
    {
        get
        {
            if (!spawn)
            {
                spawn = FindObjectOfType<SpawnManager>();
            }
            return spawn;
        }
    }

    public PimpManager Pimp
    {
        get
        {
            if (!pimp)
            {
                pimp = FindObjectOfType<PimpManager>();
            }
            return pimp;
        }
    }

	public JarController JC
	{
		get
		{
			if (!jc)
			{
				jc = FindObjectOfType<JarController>();
			}
			return jc;
		}
        set
        {
            jc = value;
        }
	}

	/// <summary>
	/// FridgeController sets this from its own Start, replacing whatever Awake found.
	/// </summary>
	public FridgeController FC
	{
		get
		{
			if (!fc)
			{
				fc = FindObjectOfType<FridgeController>();
			}
			return fc;
		}
        set
        {
            fc = value;
        }
	}
	
	public EdibleDisplay ED
	{
		get
		{
			if (!ed)
			{
				ed = FindObjectOfType<EdibleDisplay>();
			}
			return ed;
		}
        set
        {
            ed = value;
        }
    }
}
