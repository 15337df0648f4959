/*
 * Carries a list of ints under tag 1. Without IsPacked, each int is written with its own tag, so
 * three entries such as 1, 2 and 3 cost six bytes. The readonly list is never null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace novice
{
  [Serializable, ProtoContract(Name=@"CompleteNovice")]
  public class CompleteNovice : IExtensible
  {
    private readonly List<int> _novice_list = new List<int>();
    [ProtoMember(1, Name=@"novice_list", DataFormat = DataFormat.TwosComplement)]
    public List<int> novice_list
    {
      get { return _novice_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
