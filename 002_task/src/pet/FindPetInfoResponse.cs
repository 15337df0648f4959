/*
 * A protobuf-net message made of four repeated fields: PetInfo entries at tag 1, DefendInfo at tag
 * 2, words.DiligenceInfo at tag 3 and SkillInfo at tag 4. Every list is getter-only and filled in
 * place on read. Each element goes on the wire as its own length-prefixed submessage.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindPetInfoResponse")]
  public class FindPetInfoResponse : IExtensible
  {
    private readonly List<PetInfo> _pet_list = new List<PetInfo>();
    [ProtoMember(1, Name=@"pet_list", DataFormat = DataFormat.Default)]
    public List<PetInfo> pet_list
    {
      get { return _pet_list; }
    }
    private readonly List<DefendInfo> _defends = new List<DefendInfo>();
    [ProtoMember(2, Name=@"defends", DataFormat = DataFormat.Default)]
    public List<DefendInfo> defends
    {
      get { return _defends; }
    }
    /// <summary>
    /// Its element type comes from the words namespace, so this message's wire contract also
    /// depends on that type's tags.
    /// </summary>
    private readonly List<words.DiligenceInfo> _diligence = new List<words.DiligenceInfo>();
    [ProtoMember(3, Name=@"diligence", DataFormat = DataFormat.Default)]
    public List<words.DiligenceInfo> diligence
    {
      get { return _diligence; }
    }
    private readonly List<SkillInfo> _group_skills = new List<SkillInfo>();
    [ProtoMember(4, Name=@"group_skills", DataFormat = DataFormat.Default)]
    public List<SkillInfo> group_skills
    {
      get { return _group_skills; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
