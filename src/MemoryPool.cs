/*
 * Keeps a fixed set of clones of one prefab and hands them out again instead of creating and
 * destroying objects while the game runs. Create fills the table with inactive clones. NewItem
 * activates a free clone and returns it, RemoveItem and ClearItem deactivate clones again, and
 * Dispose destroys every clone and drops the table. Each slot's active flag follows the clone's
 * SetActive state, and enumeration visits only the active clones.
 */
using UnityEngine;
using System.Collections;

public class MemoryPool : System.IDisposable, System.Collections.IEnumerable
{
    class Item
    {
        public bool active;
        public GameObject gameObject;
    }

    Item[] table;

    /// <summary>
    /// Gets the enumerator.
    /// </summary>
    /// <returns>The enumerator.</returns>
    public IEnumerator GetEnumerator()
    {
        if (table != null)
        {
            int count = table.Length;

            for (int i = 0; i < count; ++i)
            {
                Item item = table[i];

                if (item.active)
                {
                    yield return item.gameObject;
                }
            }
        }
    }

    /// <summary>
    /// Calling Create again first destroys the earlier clones through Dispose, so the pool holds
    /// clones of only one prefab at a time. With a count of 0 the table is empty, and NewItem then
    /// returns null every time.
    /// </summary>
    public void Create(Object original, int count)
    {
        Dispose(); table = new Item[count];

        for (int i = 0; i < count; ++i)
        {
            Item item = new Item();
                 item.active = false;
                 item.gameObject = Object.Instantiate(original) as GameObject;
                 item.gameObject.SetActive(false);

            table[i] = item;
        }
    }

    /// <summary>
    /// Scans from slot 0 and takes the first inactive slot. The pool never grows, so the result is
    /// null before Create has run and also once all count clones are in use.
    /// </summary>
    public GameObject NewItem()
    {
        if (table == null)
        {
            return null;
        }

        int count = table.Length;

        for (int i = 0; i < count; ++i)
        {
            Item item = table[i];

            if (!item.active)
            {
                item.active = true;
                item.gameObject.SetActive(true);
                return item.gameObject;
            }
        }

        return null;
    }

    public void RemoveItem(GameObject gameObject)
    {
        if (table == null || gameObject == null)
        {
            return;
        }

        int count = table.Length;

        for (int i = 0; i < count; ++i)
        {
            Item item = table[i];

            if (item.gameObject == gameObject)
            {
                item.active = false;
                item.gameObject.SetActive(false); break;
            }
        }
    }

    public void ClearItem()
    {
        if (table == null)
        {
            return;
        }

        int count = table.Length;

        for (int i = 0; i < count; ++i)
        {
            Item item = table[i];

            if (item != null && item.active)
            {
                item.active = false;
                item.gameObject.SetActive(false);
            }
        }
    }

    public void Dispose()
    {
        if (table == null)
        {
            return;
        }

        int count = table.Length;

        for (int i = 0; i < count; ++i)
        {
            Item item = table[i];

            Object.Destroy(item.gameObject);
        }

        table = null;
    }
}
