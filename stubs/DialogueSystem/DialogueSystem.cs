// Stand-in for the Pixel Crushers Dialogue System: a real Lua variable table and an
// active conversation. The authored conversations are data that is not here: starting one
// makes it the active one and prints its title; a player then "chooses an option" by calling
// the GameDialogue/QuestDialogue method that the option calls and setting its Lua variables.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PixelCrushers.DialogueSystem
{
    public struct LuaValue
    {
        readonly object value;

        public LuaValue(object value) { this.value = value; }

        public string AsString => value == null ? "nil" : Convert.ToString(value, CultureInfo.InvariantCulture);
        public string asString => AsString;
        public int AsInt
        {
            get
            {
                if (value is bool b) return b ? 1 : 0;
                double d;
                return double.TryParse(AsString, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0;
            }
        }
        public int asInt => AsInt;
        public bool AsBool => value is bool b ? b : value != null && !"false".Equals(AsString, StringComparison.OrdinalIgnoreCase) && !"nil".Equals(AsString);
    }

    public static class DialogueLua
    {
        /// <summary>The variable table (read by the start's show command).</summary>
        public static readonly SortedDictionary<string, object> Variables = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static void SetVariable(string name, object value) => Variables[name] = value;

        public static LuaValue GetVariable(string name)
        {
            object value;
            Variables.TryGetValue(name, out value);
            return new LuaValue(value);
        }
    }

    public static class DialogueManager
    {
        /// <summary>Title of the active conversation, or null (read by the start's show command).</summary>
        public static string CurrentConversation { get; private set; }

        public static bool isConversationActive => CurrentConversation != null;

        public static void StartConversation(string title)
        {
            CurrentConversation = title;
            Console.WriteLine("[conversation] " + title);
        }

        public static void StopConversation()
        {
            if (CurrentConversation != null)
                Console.WriteLine("[conversation ended] " + CurrentConversation);
            CurrentConversation = null;
        }
    }
}
