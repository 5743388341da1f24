// Stand-in for the Inscryption API mod: ids for new enum values, abilities, card extensions and encounters.
using System;
using System.Collections.Generic;
using System.IO;
using DiskCardGame;
using UnityEngine;

namespace InscryptionAPI.Guid
{
    public static class GuidManager
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static T GetEnumValue<T>(string guid, string value) where T : Enum
        {
            string key = guid + "_" + value;
            if (!values.ContainsKey(key))
            {
                values[key] = 1000 + values.Count;
            }
            return (T)Enum.ToObject(typeof(T), values[key]);
        }
    }
}

namespace InscryptionAPI.Card
{
    public static class AbilityManager
    {
        public static readonly List<(AbilityInfo Info, Type Behaviour, byte[] Art)> AllAbilities = new List<(AbilityInfo, Type, byte[])>();

        public static AbilityInfo New(string guid, string rulebookName, string rulebookDescription, Type behavior, string pathToArt)
        {
            AbilityInfo info = ScriptableObject.CreateInstance<AbilityInfo>();
            info.ability = Guid.GuidManager.GetEnumValue<Ability>(guid, rulebookName);
            info.rulebookName = rulebookName;
            info.rulebookDescription = rulebookDescription;
            // The stub only reads the art as raw bytes and stores them, while the API turns the
            // file into a texture.
            byte[] art = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(behavior.Assembly.Location), pathToArt));
            AllAbilities.Add((info, behavior, art));
            return info;
        }
    }

    public static class CardExtensions
    {
        public static CardInfo AddAbilities(this CardInfo info, params Ability[] abilities)
        {
            info.abilities.AddRange(abilities);
            return info;
        }
    }
}

namespace InscryptionAPI.Encounters
{
    public static class EncounterManager
    {
        public static void SyncEncounterList() { }
    }
}
