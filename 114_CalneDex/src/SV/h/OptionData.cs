/*
 * OptionData extends the persisted option fields of OptionDataB with VE and IS2UserID; getFromBase
 * and setToBase copy between the two types. Both copies carry only the eight base fields.
 */
using System;
using System.Collections.Generic;

namespace CalneDex.SV.h
{
    public class OptionData : OptionDataB
    {
        /// <summary>
        /// Sets the defaults used when no stored options exist: Version 5, an empty VE dictionary
        /// and Guid.Empty.
        /// </summary>
        public OptionData() { OpI_00 = "Standard"; OpI_01 = true; OpI_02 = false; OpI_03 = true; OpI_04 = true; OpI_05 = false; OpI_06 = 0; VE = new Dictionary<string, string>(); Version = 5; IS2UserID = Guid.Empty; }

        /// <summary>
        /// Overwrites only the base fields, so VE and IS2UserID keep their current values, and
        /// returns this so the call can be chained after the constructor.
        /// </summary>
        public OptionData getFromBase(OptionDataB b) { OpI_00 = b.OpI_00; OpI_01 = b.OpI_01; OpI_02 = b.OpI_02; OpI_03 = b.OpI_03; OpI_04 = b.OpI_04; OpI_05 = b.OpI_05; OpI_06 = b.OpI_06; Version = b.Version; return this; }
        /// <summary>
        /// Builds a fresh OptionDataB holding the same base values, leaving VE and IS2UserID
        /// behind.
        /// </summary>
        public OptionDataB setToBase() { return new OptionDataB { OpI_00 = OpI_00, OpI_01 = OpI_01, OpI_02 = OpI_02, OpI_03 = OpI_03, OpI_04 = OpI_04, OpI_05 = OpI_05, OpI_06 = OpI_06, Version = Version }; }

        public Dictionary<string, string> VE { get; set; }
        public Guid IS2UserID { get; set; }
    }

    public class OptionDataB
    {
        public int Version { get; set; }
        public string OpI_00 { get; set; }
        public bool OpI_01 { get; set; }
        public bool OpI_02 { get; set; }
        public bool OpI_03 { get; set; }
        public bool OpI_04 { get; set; }
        public bool OpI_05 { get; set; }
        public int OpI_06 { get; set; }
    }
}
