/*
 * A protobuf-net message listing nested CultureInfo entries under tag 1; each entry holds an int
 * rank and two separate lists of PropertyInfo. Encoding nests three levels deep: the response,
 * then CultureInfo submessages, then PropertyInfo submessages inside them.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindCultureResponse")]
  public class FindCultureResponse : IExtensible
  {
    /// <summary>
    /// Getter-only, and deserialization appends into this list, so reading into a reused instance
    /// adds to the entries already there.
    /// </summary>
    private readonly List<CultureInfo> _culture_list = new List<CultureInfo>();
    [ProtoMember(1, Name=@"culture_list", DataFormat = DataFormat.Default)]
    public List<CultureInfo> culture_list
    {
      get { return _culture_list; }
    }
    [Serializable, ProtoContract(Name=@"CultureInfo")]
    public class CultureInfo : IExtensible
    {
      private int _rank = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      /// <summary>
      /// Tags 2 and 3 carry the same element type, and only the tag number tells them apart.
      /// Swapping the numbers would silently swap the two lists on read.
      /// </summary>
      private readonly List<PropertyInfo> _current_properties = new List<PropertyInfo>();
      [ProtoMember(2, Name=@"current_properties", DataFormat = DataFormat.Default)]
      public List<PropertyInfo> current_properties
      {
        get { return _current_properties; }
      }
      private readonly List<PropertyInfo> _culture_properties = new List<PropertyInfo>();
      [ProtoMember(3, Name=@"culture_properties", DataFormat = DataFormat.Default)]
      public List<PropertyInfo> culture_properties
      {
        get { return _culture_properties; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
