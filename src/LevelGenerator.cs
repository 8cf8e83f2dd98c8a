/*
 * Spawns an endless upward level of platforms, with items, enemies and cliffs on both sides. Start
 * turns the PointWidht position into a world x that sets the horizontal spawn range and the cliff
 * x, then builds the first batch. Each Generating call picks one of four platform sets at random
 * and spawns a batch above the previous one, because SpawnPosition and the cliff positions keep
 * their y between calls. Update builds another batch whenever the public Regenerated drops to zero
 * or below; this class only ever resets it.
 */
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public GameObject[] PlatformCase0;
    public GameObject[] PlatformCase1;
    public GameObject[] PlatformCase2;
    public GameObject[] PlatformCase3;
    public GameObject[] Item;
    public GameObject[] Enemy;
    public GameObject TebingKiri;
    public GameObject TebingKanan;
    public Transform PointWidht;
    private int RandomPlatform;
    private int RandomItem;
    private int RandomEnemy;
    /// <summary>
    /// Index of the last platform placed by case 0; only case 0 reads or writes it, and it persists
    /// across batches.
    /// </summary>
    private int LastPrefab;
    public int Regenerated;
    /// <summary>
    /// Number of platforms placed per Generating call.
    /// </summary>
    private int CountPlatform = 100;
    private int jumlahtebing = 10;
    private float ScreenWidht;
    /// <summary>
    /// Starts at y = 3 and only ever increases, so each new batch continues above the last one.
    /// </summary>
    private Vector3 SpawnPosition = new Vector3(0, 3, 0);
    private Vector3 SpawnPositionItem;
    /// <summary>
    /// Both cliff positions start at y = 1, z = 10; Start sets their x.
    /// </summary>
    private Vector3 SpawnPositionTebingKanan = new Vector3(0, 1, 10);
    private Vector3 SpawnPositionTebingKiri = new Vector3(0, 1, 10);
    private Vector3 SpawnPositionEnemy;
    // Start is called before the first frame update
    void Start()
    {
        //tebingkiri
        Vector3 ToWorldWidht = Camera.main.ScreenToWorldPoint(PointWidht.position);
    
        // Used as a half-width: platforms get x in [-ScreenWidht, ScreenWidht], and the cliffs sit
        // at the two edges.
        ScreenWidht = ToWorldWidht.x;
        SpawnPositionTebingKanan.x = ScreenWidht;
        SpawnPositionTebingKiri.x = -ScreenWidht;

        //platform
        Generating();
    }

    // Update is called once per frame
    void Update()
    {
        if (Regenerated <= 0)
        {
            // Resetting before generating means the next batch only comes after Regenerated falls
            // to zero again.
            Regenerated = 85;
            Generating();
        }
    }

    public void Generating()
    {
        // The integer Random.Range excludes its upper bound, so this picks case 0, 1, 2 or 3.
        switch (Random.Range(0, 4))
        {
            case 0:

                
                for (int i = 0; i < CountPlatform; i++)
                {
                    SpawnPosition.x = Random.Range(-ScreenWidht, ScreenWidht);
                
                    // After an index 4 platform, the next one is forced to index 0 with a fixed
                    // 0.6 rise and never gets an item.
                    if (LastPrefab == 4)
                    {
                        RandomPlatform = 0;
                        SpawnPosition.y += 0.6f;
                    }

                    else
                    {
                        // Example: with six prefabs this gives 0 to 5, and only index 5 gets an
                        // item 0.5 above it.
                        RandomPlatform = Random.Range(0, PlatformCase0.Length);
                        SpawnPosition.y += Random.Range(0.5f, 1f);
                        if (RandomPlatform == 5)
                        {
                            SpawnPositionItem = new Vector3(SpawnPosition.x, SpawnPosition.y + 0.5f, SpawnPosition.z);
                            RandomItem = Random.Range(0, Item.Length);
                            Instantiate(Item[RandomItem], SpawnPositionItem, Quaternion.identity);
                        }
                    }

                    Instantiate(PlatformCase0[RandomPlatform], SpawnPosition, Quaternion.identity);
                    // A batch that ends on index 4 makes the first platform of a later case 0
                    // batch the forced one.
                    LastPrefab = RandomPlatform;
                }
                break;

            case 1:
                for (int i = 0; i < CountPlatform; i++)
                {
                    SpawnPosition.x = Random.Range(-ScreenWidht, ScreenWidht);
                    SpawnPosition.y += Random.Range(1f, 2f);
                    RandomPlatform = Random.Range(0, PlatformCase1.Length);
                    Instantiate(PlatformCase1[RandomPlatform], SpawnPosition, Quaternion.identity);
                    if (RandomPlatform == 4)
                    {
                        // Picks Enemy 0 or 1, placed one unit above the platform.
                        RandomEnemy = Random.Range(0, 2);
                        SpawnPositionEnemy = new Vector3(SpawnPosition.x, SpawnPosition.y + 1, SpawnPosition.z);
                        Instantiate(Enemy[RandomEnemy], SpawnPositionEnemy, Quaternion.identity);
                    }

                    // Platform indices 4 and 5 are checked separately, so both an enemy and an
                    // item are possible only if the array is large enough.
                    if (RandomPlatform == 5)
                    {
                        RandomItem = Random.Range(0, Item.Length);
                        SpawnPositionItem = new Vector3(SpawnPosition.x, SpawnPosition.y + 0.5f, SpawnPosition.z);
                        Instantiate(Item[RandomItem], SpawnPositionItem, Quaternion.identity);
                    }
                }

                break;

            case 2:

                for (int i = 0; i < CountPlatform; i++)
                {
                    SpawnPosition.x = Random.Range(-ScreenWidht, ScreenWidht);
                    SpawnPosition.y += Random.Range(1f, 1.7f);
                    RandomPlatform = Random.Range(0, PlatformCase2.Length);
                    Instantiate(PlatformCase2[RandomPlatform], SpawnPosition, Quaternion.identity);

                    if (RandomPlatform == 5)
                    {
                        RandomItem = Random.Range(0, Item.Length);
                        SpawnPositionItem = new Vector3(SpawnPosition.x, SpawnPosition.y + 0.5f, SpawnPosition.z);
                        Instantiate(Item[RandomItem], SpawnPositionItem, Quaternion.identity);

                        // Gives Enemy 2 to 4, placed two units up at z = -1 next to the item.
                        RandomEnemy = Random.Range(2, 5);
                        SpawnPositionEnemy = new Vector3(SpawnPosition.x, SpawnPosition.y + 2, -1);
                        Instantiate(Enemy[RandomEnemy], SpawnPositionEnemy, Quaternion.identity);
                    }
                }

                break;

            case 3:

                for (int i = 0; i < CountPlatform; i++)
                {
                    SpawnPosition.x = Random.Range(-ScreenWidht, ScreenWidht);
                    SpawnPosition.y += Random.Range(1f, 2f);
                    RandomPlatform = Random.Range(0, PlatformCase3.Length);
                    Instantiate(PlatformCase3[RandomPlatform], SpawnPosition, Quaternion.identity);

                    if (RandomPlatform == 4 || RandomPlatform == 5)
                    {
                        // Gives Enemy 5 to 13, so the Enemy array needs at least 14 entries.
                        RandomEnemy = Random.Range(5, 14);

                        // Enemy 7 sits only 0.2 above the platform and at z = -1; all other picks
                        // go one unit up.
                        if(RandomEnemy == 7)
                        {
                            SpawnPositionEnemy = new Vector3(SpawnPosition.x, SpawnPosition.y + 0.2f, -1);
                        }
                        else
                        {
                            SpawnPositionEnemy = new Vector3(SpawnPosition.x, SpawnPosition.y + 1, SpawnPosition.z);
                        }

                        
                        Instantiate(Enemy[RandomEnemy], SpawnPositionEnemy, Quaternion.identity);
                    }

                    // Index 6 is the item platform in this set, unlike index 5 in the other sets.
                    if (RandomPlatform == 6)
                    {
                        RandomItem = Random.Range(0, Item.Length);
                        SpawnPositionItem = new Vector3(SpawnPosition.x, SpawnPosition.y + 0.5f, SpawnPosition.z);
                        Instantiate(Item[RandomItem], SpawnPositionItem, Quaternion.identity);
                    }
                }

                break;
        }
        // Each call adds ten cliffs per side. Left and right rise by independent 10 to 20 steps,
        // so their heights drift apart; after the first call each side's last cliff is between y =
        // 101 and 201.
        for (int i = 0; i < jumlahtebing; i++)
        {
            //tebingkiri
            SpawnPositionTebingKanan.y += Random.Range(10f, 20f);
            SpawnPositionTebingKiri.y += Random.Range(10f, 20f);
            Instantiate(TebingKanan, SpawnPositionTebingKanan, Quaternion.identity);
            Instantiate(TebingKiri, SpawnPositionTebingKiri, Quaternion.identity);
        }
    }
}
