/*
 * Tag component that marks background-plane interface objects for DravonexTagManager.
 */
using UnityEngine;

public class BgPlaneUIObjectTag : DravonexTag
{
}
