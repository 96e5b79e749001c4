/*
 * Each frame compares the world y of every taken creep with this object's y and reports a creep to
 * GateController.OnPassed once, when it reaches or drops below that line; moving back above the
 * line re-arms it.
 */
using System.Collections.Generic;
using Dravonex;
using UnityEngine;

public class CreepPassedHandler : MonoBehaviour
{
    public GateController GateController;

    private Dictionary<Creep, bool> moved = new Dictionary<Creep, bool>();

    void Update()
    {
        GateController.SpawnController.CreepPool.ForeachTaken(creep =>
        {
            if (!moved.ContainsKey(creep))
            {
                moved[creep] = false;
            }

            if (creep.transform.position.y > transform.position.y)
            {
                moved[creep] = false;
            }
            else
            {
                if (!moved[creep])
                {
                    GateController.OnPassed(creep);
                    moved[creep] = true;
                }
            }
        });
    }
}
