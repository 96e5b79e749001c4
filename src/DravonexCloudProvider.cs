/*
 * Chooses the CloudStorage used by DravonexCloudManager; it always builds a GoogleCloudStorage.
 */
using UnityEngine;

public class DravonexCloudProvider
{
    private CloudStorage storage;

    public DravonexCloudProvider()
    {
        storage = null;
        storage = new GoogleCloudStorage();
    }

    public CloudStorage Storage
    {
        get
        {
            return storage;
        }
    }
}
