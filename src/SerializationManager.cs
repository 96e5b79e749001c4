/*
 * Saves and loads the Player profile as a binary file named PlayerData.dat under
 * Application.persistentDataPath, using Player's full serialization format. SaveProfile overwrites
 * the file and ignores a null player. LoadProfile returns null when no file exists and passes any
 * read error on to the caller. WriteBytes and ReadBytes frame a byte array as an Int32 length
 * followed by the bytes.
 */
using System;
using System.IO;
using Assets.Scripts.GameCore;
using UnityEngine;

public class SerializationManager {

    /// <summary>
    /// Сериализует данные игрока и сохраняет на диск
    /// </summary>
    /// <param name="player"></param>
    public static void SaveProfile(Player player)
    {
        if (player == null)
        {
            return;
        }

        string path = Path.Combine(Application.persistentDataPath, "PlayerData.dat");

        // FileMode.Create truncates an existing file, so each save replaces the whole profile.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        {
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                player.Serialize(writer, true);
            }
        }
    }

    /// <summary>
    /// Загружает данные игрока с диска
    /// </summary>
    /// <returns></returns>
    public static Player LoadProfile()
    {
        string path = Path.Combine(Application.persistentDataPath, "PlayerData.dat");

        FileInfo file = new FileInfo(path);
        if (file.Exists == false)
        {
            return null;
        }

        try
        {
            using (FileStream stream = new FileStream(path, FileMode.Open))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    // Fields missing from an older file keep the new Player's initial values.
                    return new Player().Deserialize(reader, true);
                }
            }
        }
        catch (Exception)
        {
            throw;
        }
    }

    public static void WriteBytes(BinaryWriter writer, byte[] bytes)
    {
        writer.Write(bytes.Length);
        writer.Write(bytes);
    }

    public static byte[] ReadBytes(BinaryReader reader)
    {
        // Example: a 3-byte array is stored as a 4-byte length plus 3 bytes, 7 bytes in total.
        return reader.ReadBytes(reader.ReadInt32());
    }
}
