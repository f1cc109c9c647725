/*
 * Builds a shop page when it wakes up by creating one item pack for each entry in the inventory
 * list chosen by type. Every pack is parented under this object, has its local transform reset and
 * is initialised with its item, the shared preview panel and its index in the list. The five cases
 * differ only in which inventory list they read.
 */
using UnityEngine;

public class Shop : MonoBehaviour
{
    /// <summary>
    /// Selects which inventory list Awake turns into item packs.
    /// </summary>
    public enum Type
    {
        Seed,
        Supply,
        Merch,
        Bake,
        Pimp
    };
    public Preview preview;
    public GameObject itemPack;
    public Type type;

    void Awake()
    {
        switch (type)
        {
            case Type.Seed:
                Seed[] seedTemp = Inventory.Instance.seedI.seeds;
                // One pack per array entry, so an empty list leaves the page with no items.
                for (int i = 0; i < seedTemp.GetLength(0); i++)
                {
                    GameObject p = Instantiate(itemPack) as GameObject;
                    // Setting parent keeps the world transform, so the next three lines reset
                    // scale, rotation and position to sit neatly under the shop.
                    p.transform.parent = gameObject.transform;
                    p.transform.localScale = Vector3.one;
                    p.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    p.transform.localPosition = Vector3.zero;
                    // The index passed here is the item's position in the inventory array.
                    p.GetComponent<Pack>().Init(seedTemp[i], preview, i);
                }
                break;
            case Type.Supply:
                Supply[] supplyTemp = Inventory.Instance.supplyI.supplies;
                // Same construction as the seed case, for supplies.
                for (int i = 0; i < supplyTemp.GetLength(0); i++)
                {
                    GameObject p = Instantiate(itemPack) as GameObject;
                    p.transform.parent = gameObject.transform;
                    p.transform.localScale = Vector3.one;
                    p.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    p.transform.localPosition = Vector3.zero;
                    p.GetComponent<Pack>().Init(supplyTemp[i], preview, i);
                }
                break;
            case Type.Merch:
                Merch[] merchTemp = Inventory.Instance.merchI.merchs;
                // Same construction as the seed case, for merchandise.
                for (int i = 0; i < merchTemp.GetLength(0); i++)
                {
                    GameObject p = Instantiate(itemPack) as GameObject;
                    p.transform.parent = gameObject.transform;
                    p.transform.localScale = Vector3.one;
                    p.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    p.transform.localPosition = Vector3.zero;
                    p.GetComponent<Pack>().Init(merchTemp[i], preview, i);
                }
                break;     
            case Type.Bake:
                Bake[] bakeTemp = Inventory.Instance.bakeI.bakes;
                // Same construction as the seed case, for bakes.
                for (int i = 0; i < bakeTemp.GetLength(0); i++)
                {
                    GameObject p = Instantiate(itemPack) as GameObject;
                    p.transform.parent = gameObject.transform;
                    p.transform.localScale = Vector3.one;
                    p.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    p.transform.localPosition = Vector3.zero;
                    p.GetComponent<Pack>().Init(bakeTemp[i], preview, i);
                }
                break;
            case Type.Pimp:
                Pimp[] pimpTemp = Inventory.Instance.pimpI.pimps;
                // Same construction as the seed case, for the last category.
                for (int i = 0; i < pimpTemp.GetLength(0); i++)
                {
                    GameObject p = Instantiate(itemPack) as GameObject;
                    p.transform.parent = gameObject.transform;
                    p.transform.localScale = Vector3.one;
                    p.transform.localRotation = Quaternion.Euler(Vector3.zero);
                    p.transform.localPosition = Vector3.zero;
                    p.GetComponent<Pack>().Init(pimpTemp[i], preview, i);
                }
                break;
        }
    }
}
