/*
 * Debug hook: pressing the 1 key adds 100 money through GameManager.AddResources.
 */
using UnityEngine;

public class MyDebugger : MonoBehaviour
{
    [SerializeField] private GameObject _debugPanel;
    private TileCell[] Cells;

    void Update()
    {
        // The tiered fields are created empty so that GameResources addition meets no nulls.
        if (Input.GetKeyDown(KeyCode.Alpha1))
            Singleton<GameManager>.Instance.AddResources(new()
            {
                Money = 100,
                Air = new(),
                Food = new(),
                Water = new(),
                Humans = new()
            });
    }
}
