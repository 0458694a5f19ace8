/*
 * Stores the player's progress as a BinaryFormatter-serialized PlayerData at
 * persistentDataPath/player.aster and reads it back. Saving overwrites the whole file each time.
 * Loading returns null when no file exists, which PlayerInfo.LoadPlayer treats as no saved
 * progress.
 */
using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public static class SaveSystem
{
    public static void SavePlayer (PlayerInfo player){

        
        BinaryFormatter formatter = new BinaryFormatter();
        string path = Application.persistentDataPath + "/player.aster" ;
        FileStream stream = new FileStream(path, FileMode.Create);

        
        
        PlayerData data = new PlayerData(player);

        formatter.Serialize(stream, data);
        stream.Close();
    }

     public static PlayerData LoadPlayer(){
        string path = Application.persistentDataPath + "/player.aster";
        if(File.Exists(path)){
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder lets only PlayerData through. Any other type name in the stream throws
            // SerializationException, which is not caught here.
            formatter.Binder = new PlayerDataBinder();
            using FileStream stream = new FileStream(path, FileMode.Open);

            PlayerData data = formatter.Deserialize(stream) as PlayerData;
            stream.Close();
            return data;
        } else{
            Debug.Log("Save file not found in " + path);
            return null;
        }
    }

    private sealed class PlayerDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            if(typeName == typeof(PlayerData).FullName){ return typeof(PlayerData); }
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

}
