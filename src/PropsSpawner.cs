using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Places props at distinct random child points of spawnerParent, each prop used at most once per
/// spawn.
/// </summary>
public class PropsSpawner : MonoBehaviour
{
    public static PropsSpawner instance;

    public GameObject[] differentProps;
    public Transform spawnerParent;
    public int numberOFObjects;

    List<int> storeRandomNumbers;
    private List<int> storeRandomNumberForDifferentObjects;
    private List<Rigidbody> propsRGB;

    void Singleton()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {
        Initialization();
        StoreRandomNumbers();
        StoreRandomNumbersForObjects();
    }

    private void Initialization()
    {
        storeRandomNumbers = new List<int>();
        storeRandomNumberForDifferentObjects = new List<int>();
        propsRGB = new List<Rigidbody>();

        for (int i = 0; i < differentProps.Length; i++)
        {
            if (differentProps[i] != null)
            {
                // Null entries are skipped, so propsRGB lines up with differentProps only when
                // that array has no gaps.
                propsRGB.Add(differentProps[i].GetComponent<Rigidbody>());
            }
        }
    }
    /// <summary>
    /// This function generats randmon positions which would be assigned to objects...
    /// </summary>
    private void StoreRandomNumbers()
    {
        storeRandomNumbers.Clear();
        int i = 0;
        // Indices are drawn until numberOFObjects different ones are found. If numberOFObjects is
        // greater than spawnerParent.childCount, or spawnerParent is unset, this loop never ends.
        while (i < numberOFObjects)
        {
            if (spawnerParent)
            {
                int storeIndex = Random.Range(0, spawnerParent.childCount);

                if (!storeRandomNumbers.Contains(storeIndex))
                {
                    storeRandomNumbers.Add(storeIndex);

                    i++;
                }
            }
        }
    }

    /// <summary>
    /// This function gerenrats random numbers which would be used to decide whcih object goes where...
    /// </summary>
    private void StoreRandomNumbersForObjects()
    {
        storeRandomNumberForDifferentObjects.Clear();
        int i = 0;
        while (i < numberOFObjects)
        {
            // Prop indices are drawn over differentProps, so numberOFObjects must be at most its
            // length.
            int index = Random.Range(0, differentProps.Length);

            if (!storeRandomNumberForDifferentObjects.Contains(index))
            {
                storeRandomNumberForDifferentObjects.Add(index);
                Debug.Log("storeRandomNumberForDifferentObjects: " + storeRandomNumberForDifferentObjects[i]);
                i++;
            }
        }
    }
    /// <summary>
    /// This function spawns any object above the player...
    /// It spawns randomly one object from list at one random position...
    /// </summary>
    public void Spawn_Random_Objects_Above_Player()
    {
        StoreRandomNumbers();
        StoreRandomNumbersForObjects();

        for (int i = 0; i < numberOFObjects; i++)
        {
            differentProps[storeRandomNumberForDifferentObjects[i]].transform.position = spawnerParent.GetChild(storeRandomNumbers[i]).position;
            differentProps[storeRandomNumberForDifferentObjects[i]].transform.rotation = Quaternion.Euler(0, 0, 0);
            // Clearing velocity stops a reused prop from carrying its previous fall speed into the
            // new drop.
            propsRGB[storeRandomNumberForDifferentObjects[i]].velocity = Vector3.zero;
            differentProps[storeRandomNumberForDifferentObjects[i]].SetActive(true);
        }
    }
}
