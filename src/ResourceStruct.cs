/*
 * Pairs a resource type with a decimal amount; both fields stay publicly writable.
 */
using UnityEngine;

public class ResourceStruct
{
	public ResourceTypes ResourceType;
	public decimal ResourceAmount;
	
	public ResourceStruct(ResourceTypes resourceType, decimal resourceAmount)
	{
		ResourceType = resourceType;
		ResourceAmount = resourceAmount;
	}
	
}
