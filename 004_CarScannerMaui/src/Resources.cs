/*
 * Exposes a block of localized texts as read-only static string properties, each a single
 * expression that looks up a key through ResourceManager.GetString with resourceCulture. No text
 * is stored or cached in this file, so each read does a new lookup and its result follows whatever
 * resourceCulture holds at that moment. The key passed to GetString is a literal copy of the
 * property's own name, and the entries are listed in ordinal order of those keys. That order has
 * no effect at run time but tells a maintainer where a new entry belongs.
 */
namespace CarScannerMaui {
    internal partial class Resources {
        
        /// <summary>
        /// The key is a separate string literal rather than being taken from the property name, so
        /// renaming this property leaves the lookup unchanged. Editing only the literal makes the
        /// property ask for a key that no longer matches its name. Each read runs GetString again
        /// with the current resourceCulture, so changing that culture between two reads can return
        /// different text from the same property.
        /// </summary>
        internal static string PID_0139_Current_Short => ResourceManager.GetString("PID_0139_Current_Short", resourceCulture);
        
        /// <summary>
        /// PID_0139 appears here only through its _Current_Short and _Eq_Short forms, with no plain
        /// PID_0139 property. Each variant can only be reached through its own property. Nothing in
        /// this file builds a key from parts, so a new variant needs a resource entry and a
        /// matching property.
        /// </summary>
        internal static string PID_0139_Eq_Short => ResourceManager.GetString("PID_0139_Eq_Short", resourceCulture);
        
        /// <summary>
        /// PID_013A has a plain key as well as the two suffixed forms that PID_0139 has. The three
        /// are independent lookups, and this code does not fall back from one to another.
        /// </summary>
        internal static string PID_013A => ResourceManager.GetString("PID_013A", resourceCulture);
        
        internal static string PID_013A_Current_Short => ResourceManager.GetString("PID_013A_Current_Short", resourceCulture);
        
        internal static string PID_013A_Eq_Short => ResourceManager.GetString("PID_013A_Eq_Short", resourceCulture);
        
        /// <summary>
        /// PID_013B repeats the three-key layout of PID_013A: a plain key, then _Current_Short,
        /// then _Eq_Short. Ordinal ordering places the plain key first because it is a prefix of
        /// the other two.
        /// </summary>
        internal static string PID_013B => ResourceManager.GetString("PID_013B", resourceCulture);
        
        internal static string PID_013B_Current_Short => ResourceManager.GetString("PID_013B_Current_Short", resourceCulture);
        
        internal static string PID_013B_Eq_Short => ResourceManager.GetString("PID_013B_Eq_Short", resourceCulture);
        
        /// <summary>
        /// From PID_013C to PID_0145 each base has a plain key followed by a _Short key. They are
        /// fetched separately, so if a _Short entry is absent from the resources, this code does
        /// not substitute the plain text for it.
        /// </summary>
        internal static string PID_013C => ResourceManager.GetString("PID_013C", resourceCulture);
        
        internal static string PID_013C_Short => ResourceManager.GetString("PID_013C_Short", resourceCulture);
        
        internal static string PID_013D => ResourceManager.GetString("PID_013D", resourceCulture);
        
        internal static string PID_013D_Short => ResourceManager.GetString("PID_013D_Short", resourceCulture);
        
        internal static string PID_013E => ResourceManager.GetString("PID_013E", resourceCulture);
        
        internal static string PID_013E_Short => ResourceManager.GetString("PID_013E_Short", resourceCulture);
        
        internal static string PID_013F => ResourceManager.GetString("PID_013F", resourceCulture);
        
        internal static string PID_013F_Short => ResourceManager.GetString("PID_013F_Short", resourceCulture);
        
        /// <summary>
        /// The sequence moves from PID_013F to PID_0141; entries appear only for keys that have
        /// properties, so the hexadecimal-looking suffixes are not a continuous range and should
        /// not be generated by counting.
        /// </summary>
        internal static string PID_0141 => ResourceManager.GetString("PID_0141", resourceCulture);
        
        internal static string PID_0141_Short => ResourceManager.GetString("PID_0141_Short", resourceCulture);
        
        internal static string PID_0142 => ResourceManager.GetString("PID_0142", resourceCulture);
        
        internal static string PID_0142_Short => ResourceManager.GetString("PID_0142_Short", resourceCulture);
        
        internal static string PID_0143 => ResourceManager.GetString("PID_0143", resourceCulture);
        
        internal static string PID_0143_Short => ResourceManager.GetString("PID_0143_Short", resourceCulture);
        
        internal static string PID_0144 => ResourceManager.GetString("PID_0144", resourceCulture);
        
        internal static string PID_0144_Short => ResourceManager.GetString("PID_0144_Short", resourceCulture);
        
        internal static string PID_0145 => ResourceManager.GetString("PID_0145", resourceCulture);
        
        internal static string PID_0145_Short => ResourceManager.GetString("PID_0145_Short", resourceCulture);
        
        /// <summary>
        /// PID_0146 through PID_014B each have only a plain property here. Any shorter form for
        /// these bases would need its own key and property next to the plain one.
        /// </summary>
        internal static string PID_0146 => ResourceManager.GetString("PID_0146", resourceCulture);
        
        internal static string PID_0147 => ResourceManager.GetString("PID_0147", resourceCulture);
        
        internal static string PID_0148 => ResourceManager.GetString("PID_0148", resourceCulture);
        
        internal static string PID_0149 => ResourceManager.GetString("PID_0149", resourceCulture);
        
        internal static string PID_014A => ResourceManager.GetString("PID_014A", resourceCulture);
        
        internal static string PID_014B => ResourceManager.GetString("PID_014B", resourceCulture);
        
        /// <summary>
        /// PID_014C has a _Short key again, after the run without one. Whether a base has a short
        /// form differs from one entry to the next, so check each entry before reading a _Short
        /// property.
        /// </summary>
        internal static string PID_014C => ResourceManager.GetString("PID_014C", resourceCulture);
        
        internal static string PID_014C_Short => ResourceManager.GetString("PID_014C_Short", resourceCulture);
        
        /// <summary>
        /// PID_014D through PID_0159 are again plain keys only. The single lookup expression is the
        /// same for each, and only the literal key differs.
        /// </summary>
        internal static string PID_014D => ResourceManager.GetString("PID_014D", resourceCulture);
        
        internal static string PID_014E => ResourceManager.GetString("PID_014E", resourceCulture);
        
        internal static string PID_014F => ResourceManager.GetString("PID_014F", resourceCulture);
        
        internal static string PID_0150 => ResourceManager.GetString("PID_0150", resourceCulture);
        
        internal static string PID_0151 => ResourceManager.GetString("PID_0151", resourceCulture);
        
        internal static string PID_0152 => ResourceManager.GetString("PID_0152", resourceCulture);
        
        internal static string PID_0153 => ResourceManager.GetString("PID_0153", resourceCulture);
        
        internal static string PID_0154 => ResourceManager.GetString("PID_0154", resourceCulture);
        
        internal static string PID_0155 => ResourceManager.GetString("PID_0155", resourceCulture);
        
        internal static string PID_0156 => ResourceManager.GetString("PID_0156", resourceCulture);
        
        internal static string PID_0157 => ResourceManager.GetString("PID_0157", resourceCulture);
        
        internal static string PID_0158 => ResourceManager.GetString("PID_0158", resourceCulture);
        
        internal static string PID_0159 => ResourceManager.GetString("PID_0159", resourceCulture);
        
        /// <summary>
        /// PID_015A is followed by PID_015A_Short, the last plain-plus-_Short pair before the
        /// numbered sub-keys begin. Ordinal order places the _Short key directly after its base.
        /// </summary>
        internal static string PID_015A => ResourceManager.GetString("PID_015A", resourceCulture);
        
        internal static string PID_015A_Short => ResourceManager.GetString("PID_015A_Short", resourceCulture);
        
        internal static string PID_015B => ResourceManager.GetString("PID_015B", resourceCulture);
        
        internal static string PID_015C => ResourceManager.GetString("PID_015C", resourceCulture);
        
        internal static string PID_015D => ResourceManager.GetString("PID_015D", resourceCulture);
        
        internal static string PID_015E => ResourceManager.GetString("PID_015E", resourceCulture);
        
        /// <summary>
        /// The list moves from PID_015E to PID_0161, which shows again that keys are listed by
        /// their text and not by a complete count.
        /// </summary>
        internal static string PID_0161 => ResourceManager.GetString("PID_0161", resourceCulture);
        
        internal static string PID_0162 => ResourceManager.GetString("PID_0162", resourceCulture);
        
        internal static string PID_0163 => ResourceManager.GetString("PID_0163", resourceCulture);
        
        /// <summary>
        /// PID_0164 has a plain key plus five numbered sub-keys, each paired with a _Short key, so
        /// this one base accounts for eleven properties. For example, PID_0164_1 and
        /// PID_0164_1_Short are two unrelated lookups as far as this code is concerned.
        /// </summary>
        internal static string PID_0164 => ResourceManager.GetString("PID_0164", resourceCulture);
        
        internal static string PID_0164_1 => ResourceManager.GetString("PID_0164_1", resourceCulture);
        
        internal static string PID_0164_1_Short => ResourceManager.GetString("PID_0164_1_Short", resourceCulture);
        
        internal static string PID_0164_2 => ResourceManager.GetString("PID_0164_2", resourceCulture);
        
        internal static string PID_0164_2_Short => ResourceManager.GetString("PID_0164_2_Short", resourceCulture);
        
        /// <summary>
        /// The numbered pairs continue for PID_0164_3 to PID_0164_5 in the same order: sub-key,
        /// then its _Short form. A sixth pair would go after PID_0164_5_Short.
        /// </summary>
        internal static string PID_0164_3 => ResourceManager.GetString("PID_0164_3", resourceCulture);
        
        internal static string PID_0164_3_Short => ResourceManager.GetString("PID_0164_3_Short", resourceCulture);
        
        internal static string PID_0164_4 => ResourceManager.GetString("PID_0164_4", resourceCulture);
        
        internal static string PID_0164_4_Short => ResourceManager.GetString("PID_0164_4_Short", resourceCulture);
        
        internal static string PID_0164_5 => ResourceManager.GetString("PID_0164_5", resourceCulture);
        
        internal static string PID_0164_5_Short => ResourceManager.GetString("PID_0164_5_Short", resourceCulture);
        
        /// <summary>
        /// PID_0166 uses the letters A and B as sub-keys rather than numbers, and each has its own
        /// _Short form. The plain PID_0166 key comes first in ordinal order.
        /// </summary>
        internal static string PID_0166 => ResourceManager.GetString("PID_0166", resourceCulture);
        
        internal static string PID_0166_A => ResourceManager.GetString("PID_0166_A", resourceCulture);
        
        internal static string PID_0166_A_Short => ResourceManager.GetString("PID_0166_A_Short", resourceCulture);
        
        internal static string PID_0166_B => ResourceManager.GetString("PID_0166_B", resourceCulture);
        
        internal static string PID_0166_B_Short => ResourceManager.GetString("PID_0166_B_Short", resourceCulture);
        
        /// <summary>
        /// PID_0167 has a plain key only, between the lettered PID_0166 group and the worded
        /// PID_0169 entry.
        /// </summary>
        internal static string PID_0167 => ResourceManager.GetString("PID_0167", resourceCulture);
        
        /// <summary>
        /// PID_0169_ActualEGR is the only key here whose suffix is a word outside the Short,
        /// Current_Short and Eq_Short forms. It is used as it stands, and there is no plain
        /// PID_0169 property.
        /// </summary>
        internal static string PID_0169_ActualEGR => ResourceManager.GetString("PID_0169_ActualEGR", resourceCulture);
        
        /// <summary>
        /// From here most bases appear only with numeric suffixes, with no plain key and no _Short
        /// form. The number of sub-keys varies: four for PID_016A, three for PID_016D and two for
        /// PID_016E.
        /// </summary>
        internal static string PID_016A_1 => ResourceManager.GetString("PID_016A_1", resourceCulture);
        
        internal static string PID_016A_2 => ResourceManager.GetString("PID_016A_2", resourceCulture);
        
        internal static string PID_016A_3 => ResourceManager.GetString("PID_016A_3", resourceCulture);
        
        internal static string PID_016A_4 => ResourceManager.GetString("PID_016A_4", resourceCulture);
        
        internal static string PID_016B_1 => ResourceManager.GetString("PID_016B_1", resourceCulture);
        
        internal static string PID_016B_2 => ResourceManager.GetString("PID_016B_2", resourceCulture);
        
        internal static string PID_016B_3 => ResourceManager.GetString("PID_016B_3", resourceCulture);
        
        internal static string PID_016B_4 => ResourceManager.GetString("PID_016B_4", resourceCulture);
        
        internal static string PID_016C_1 => ResourceManager.GetString("PID_016C_1", resourceCulture);
        
        internal static string PID_016C_2 => ResourceManager.GetString("PID_016C_2", resourceCulture);
        
        internal static string PID_016C_3 => ResourceManager.GetString("PID_016C_3", resourceCulture);
        
        internal static string PID_016C_4 => ResourceManager.GetString("PID_016C_4", resourceCulture);
        
        /// <summary>
        /// PID_016D stops at _3, so a PID_016D_4 property does not exist and cannot be read by
        /// analogy with the four-entry groups around it.
        /// </summary>
        internal static string PID_016D_1 => ResourceManager.GetString("PID_016D_1", resourceCulture);
        
        internal static string PID_016D_2 => ResourceManager.GetString("PID_016D_2", resourceCulture);
        
        internal static string PID_016D_3 => ResourceManager.GetString("PID_016D_3", resourceCulture);
        
        internal static string PID_016E_1 => ResourceManager.GetString("PID_016E_1", resourceCulture);
        
        internal static string PID_016E_2 => ResourceManager.GetString("PID_016E_2", resourceCulture);
        
        /// <summary>
        /// PID_016F has two sub-keys and PID_0170 to PID_0172 have four each; each group sits
        /// together because ordinal order sorts by base first.
        /// </summary>
        internal static string PID_016F_1 => ResourceManager.GetString("PID_016F_1", resourceCulture);
        
        internal static string PID_016F_2 => ResourceManager.GetString("PID_016F_2", resourceCulture);
        
        internal static string PID_0170_1 => ResourceManager.GetString("PID_0170_1", resourceCulture);
        
        internal static string PID_0170_2 => ResourceManager.GetString("PID_0170_2", resourceCulture);
        
        internal static string PID_0170_3 => ResourceManager.GetString("PID_0170_3", resourceCulture);
        
        internal static string PID_0170_4 => ResourceManager.GetString("PID_0170_4", resourceCulture);
        
        internal static string PID_0171_1 => ResourceManager.GetString("PID_0171_1", resourceCulture);
        
        internal static string PID_0171_2 => ResourceManager.GetString("PID_0171_2", resourceCulture);
        
        internal static string PID_0171_3 => ResourceManager.GetString("PID_0171_3", resourceCulture);
        
        internal static string PID_0171_4 => ResourceManager.GetString("PID_0171_4", resourceCulture);
        
        internal static string PID_0172_1 => ResourceManager.GetString("PID_0172_1", resourceCulture);
        
        internal static string PID_0172_2 => ResourceManager.GetString("PID_0172_2", resourceCulture);
        
        internal static string PID_0172_3 => ResourceManager.GetString("PID_0172_3", resourceCulture);
        
        internal static string PID_0172_4 => ResourceManager.GetString("PID_0172_4", resourceCulture);
        
        /// <summary>
        /// PID_0173 and PID_0174 have two sub-keys each, and PID_0175 to PID_0179 return to four.
        /// </summary>
        internal static string PID_0173_1 => ResourceManager.GetString("PID_0173_1", resourceCulture);
        
        internal static string PID_0173_2 => ResourceManager.GetString("PID_0173_2", resourceCulture);
        
        internal static string PID_0174_1 => ResourceManager.GetString("PID_0174_1", resourceCulture);
        
        internal static string PID_0174_2 => ResourceManager.GetString("PID_0174_2", resourceCulture);
        
        internal static string PID_0175_1 => ResourceManager.GetString("PID_0175_1", resourceCulture);
        
        internal static string PID_0175_2 => ResourceManager.GetString("PID_0175_2", resourceCulture);
        
        internal static string PID_0175_3 => ResourceManager.GetString("PID_0175_3", resourceCulture);
        
        internal static string PID_0175_4 => ResourceManager.GetString("PID_0175_4", resourceCulture);
        
        internal static string PID_0176_1 => ResourceManager.GetString("PID_0176_1", resourceCulture);
        
        internal static string PID_0176_2 => ResourceManager.GetString("PID_0176_2", resourceCulture);
        
        internal static string PID_0176_3 => ResourceManager.GetString("PID_0176_3", resourceCulture);
        
        internal static string PID_0176_4 => ResourceManager.GetString("PID_0176_4", resourceCulture);
        
        internal static string PID_0177_1 => ResourceManager.GetString("PID_0177_1", resourceCulture);
        
        internal static string PID_0177_2 => ResourceManager.GetString("PID_0177_2", resourceCulture);
        
        internal static string PID_0177_3 => ResourceManager.GetString("PID_0177_3", resourceCulture);
        
        internal static string PID_0177_4 => ResourceManager.GetString("PID_0177_4", resourceCulture);
        
        internal static string PID_0178_1 => ResourceManager.GetString("PID_0178_1", resourceCulture);
        
        internal static string PID_0178_2 => ResourceManager.GetString("PID_0178_2", resourceCulture);
        
        internal static string PID_0178_3 => ResourceManager.GetString("PID_0178_3", resourceCulture);
        
        internal static string PID_0178_4 => ResourceManager.GetString("PID_0178_4", resourceCulture);
        
        internal static string PID_0179_1 => ResourceManager.GetString("PID_0179_1", resourceCulture);
        
        internal static string PID_0179_2 => ResourceManager.GetString("PID_0179_2", resourceCulture);
        
        internal static string PID_0179_3 => ResourceManager.GetString("PID_0179_3", resourceCulture);
        
        internal static string PID_0179_4 => ResourceManager.GetString("PID_0179_4", resourceCulture);
        
        /// <summary>
        /// PID_017A and PID_017B stop at three sub-keys, while PID_017C has four.
        /// </summary>
        internal static string PID_017A_1 => ResourceManager.GetString("PID_017A_1", resourceCulture);
        
        internal static string PID_017A_2 => ResourceManager.GetString("PID_017A_2", resourceCulture);
        
        internal static string PID_017A_3 => ResourceManager.GetString("PID_017A_3", resourceCulture);
        
        internal static string PID_017B_1 => ResourceManager.GetString("PID_017B_1", resourceCulture);
        
        internal static string PID_017B_2 => ResourceManager.GetString("PID_017B_2", resourceCulture);
        
        internal static string PID_017B_3 => ResourceManager.GetString("PID_017B_3", resourceCulture);
        
        internal static string PID_017C_1 => ResourceManager.GetString("PID_017C_1", resourceCulture);
        
        internal static string PID_017C_2 => ResourceManager.GetString("PID_017C_2", resourceCulture);
        
        internal static string PID_017C_3 => ResourceManager.GetString("PID_017C_3", resourceCulture);
        
        internal static string PID_017C_4 => ResourceManager.GetString("PID_017C_4", resourceCulture);
        
        /// <summary>
        /// PID_017F has three sub-keys and directly follows PID_017C, since only keys that have
        /// properties are listed.
        /// </summary>
        internal static string PID_017F_1 => ResourceManager.GetString("PID_017F_1", resourceCulture);
        
        internal static string PID_017F_2 => ResourceManager.GetString("PID_017F_2", resourceCulture);
        
        internal static string PID_017F_3 => ResourceManager.GetString("PID_017F_3", resourceCulture);
        
        /// <summary>
        /// PID_0181 has ten sub-keys. Because order is ordinal on the key text, PID_0181_10 sits
        /// right after PID_0181_1 and before PID_0181_2: the shorter string "…_1" sorts first, and
        /// at the next character '0' sorts before the end of "…_2"'s comparison point '2'. An
        /// eleventh sub-key would sort into the same place.
        /// </summary>
        internal static string PID_0181_1 => ResourceManager.GetString("PID_0181_1", resourceCulture);
        
        internal static string PID_0181_10 => ResourceManager.GetString("PID_0181_10", resourceCulture);
        
        internal static string PID_0181_2 => ResourceManager.GetString("PID_0181_2", resourceCulture);
        
        internal static string PID_0181_3 => ResourceManager.GetString("PID_0181_3", resourceCulture);
        
        internal static string PID_0181_4 => ResourceManager.GetString("PID_0181_4", resourceCulture);
        
        internal static string PID_0181_5 => ResourceManager.GetString("PID_0181_5", resourceCulture);
        
        internal static string PID_0181_6 => ResourceManager.GetString("PID_0181_6", resourceCulture);
        
        internal static string PID_0181_7 => ResourceManager.GetString("PID_0181_7", resourceCulture);
        
        internal static string PID_0181_8 => ResourceManager.GetString("PID_0181_8", resourceCulture);
        
        internal static string PID_0181_9 => ResourceManager.GetString("PID_0181_9", resourceCulture);
        
        /// <summary>
        /// PID_0182 mirrors PID_0181 with ten sub-keys, and PID_0182_10 again follows PID_0182_1
        /// for the same ordinal reason.
        /// </summary>
        internal static string PID_0182_1 => ResourceManager.GetString("PID_0182_1", resourceCulture);
        
        internal static string PID_0182_10 => ResourceManager.GetString("PID_0182_10", resourceCulture);
        
        internal static string PID_0182_2 => ResourceManager.GetString("PID_0182_2", resourceCulture);
        
        internal static string PID_0182_3 => ResourceManager.GetString("PID_0182_3", resourceCulture);
        
        internal static string PID_0182_4 => ResourceManager.GetString("PID_0182_4", resourceCulture);
        
        internal static string PID_0182_5 => ResourceManager.GetString("PID_0182_5", resourceCulture);
        
        internal static string PID_0182_6 => ResourceManager.GetString("PID_0182_6", resourceCulture);
        
        internal static string PID_0182_7 => ResourceManager.GetString("PID_0182_7", resourceCulture);
        
        internal static string PID_0182_8 => ResourceManager.GetString("PID_0182_8", resourceCulture);
        
        internal static string PID_0182_9 => ResourceManager.GetString("PID_0182_9", resourceCulture);
        
        /// <summary>
        /// PID_0183 has four sub-keys.
        /// </summary>
        internal static string PID_0183_1 => ResourceManager.GetString("PID_0183_1", resourceCulture);
        
        internal static string PID_0183_2 => ResourceManager.GetString("PID_0183_2", resourceCulture);
        
        internal static string PID_0183_3 => ResourceManager.GetString("PID_0183_3", resourceCulture);
        
        internal static string PID_0183_4 => ResourceManager.GetString("PID_0183_4", resourceCulture);
        
        /// <summary>
        /// PID_0184 is a plain key with no numbered forms, between the numbered groups of PID_0183
        /// and PID_0185.
        /// </summary>
        internal static string PID_0184 => ResourceManager.GetString("PID_0184", resourceCulture);
        
        /// <summary>
        /// PID_0185 has four sub-keys and PID_0186 has two, each read by its own GetString call.
        /// </summary>
        internal static string PID_0185_1 => ResourceManager.GetString("PID_0185_1", resourceCulture);
        
        internal static string PID_0185_2 => ResourceManager.GetString("PID_0185_2", resourceCulture);
        
        internal static string PID_0185_3 => ResourceManager.GetString("PID_0185_3", resourceCulture);
        
        internal static string PID_0185_4 => ResourceManager.GetString("PID_0185_4", resourceCulture);
        
        internal static string PID_0186_1 => ResourceManager.GetString("PID_0186_1", resourceCulture);
        
        internal static string PID_0186_2 => ResourceManager.GetString("PID_0186_2", resourceCulture);
        
        /// <summary>
        /// PID_0187_1 is the only sub-key for its base and the last entry here, so a new key that
        /// sorts after it goes below this line.
        /// </summary>
        internal static string PID_0187_1 => ResourceManager.GetString("PID_0187_1", resourceCulture);
    }
}
