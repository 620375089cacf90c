/*
 * Defines the mailAdd protobuf message, whose wire name is lower-case like the class, along with a
 * nested ItemList entry type. It combines two required strings, six optional ints, one optional
 * flag and three repeated lists: ItemList entries in field 9 and plain strings in fields 10 and
 * 12. The lists are get-only and filled by appending, while the scalars are set directly. Each of
 * the two types keeps unknown fields in its own extension object, so a read-modify-write keeps
 * tags it does not declare.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;

namespace netData {
  [ProtoContract(Name = "mailAdd")]
  [Serializable]
  public class mailAdd : IExtensible {
    /// <summary>
    /// Nested entry with two required ints, which are always written, and a count that falls back
    /// to 1.
    /// </summary>
    [ProtoContract(Name = "ItemList")]
    [Serializable]
    public class ItemList : IExtensible {
      private int _id;
      [ProtoMember(1, IsRequired = true, Name = "id", DataFormat = DataFormat.TwosComplement)]
      public int id {
        get { return _id; }
        set { _id = value; }
      }
      private int _type;
      [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
      public int type {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Defaults to 1 in both the initializer and the attribute, so an entry with num 1 is written
      /// without field 3, and a missing field 3 reads back as 1. Zero differs from the default and
      /// is therefore written explicitly.
      /// </summary>
      private int _num = 1;
      [ProtoMember(3, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(1)]
      public int num {
        get { return _num; }
        set { _num = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
        return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }

    /// <summary>
    /// Required with no initializer, so it starts as null rather than the empty string that the
    /// optional strings in other messages begin with; mtitle is the same.
    /// </summary>
    private string _mtext;
    [ProtoMember(1, IsRequired = true, Name = "mtext", DataFormat = DataFormat.Default)]
    public string mtext {
      get { return _mtext; }
      set { _mtext = value; }
    }
    private string _mtitle;
    [ProtoMember(2, IsRequired = true, Name = "mtitle", DataFormat = DataFormat.Default)]
    public string mtitle {
      get { return _mtitle; }
      set { _mtitle = value; }
    }
    private int _mmoney = default(int);
    [ProtoMember(3, IsRequired = false, Name = "mmoney", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mmoney {
      get { return _mmoney; }
      set { _mmoney = value; }
    }
    private int _mgold = default(int);
    [ProtoMember(4, IsRequired = false, Name = "mgold", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mgold {
      get { return _mgold; }
      set { _mgold = value; }
    }
    private int _vip = default(int);
    [ProtoMember(5, IsRequired = false, Name = "vip", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vip {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _gzi = default(int);
    [ProtoMember(6, IsRequired = false, Name = "gzi", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int gzi {
      get { return _gzi; }
      set { _gzi = value; }
    }
    private int _online = default(int);
    [ProtoMember(7, IsRequired = false, Name = "online", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online {
      get { return _online; }
      set { _online = value; }
    }
    private int _mode = default(int);
    [ProtoMember(8, IsRequired = false, Name = "mode", DataFormat = DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mode {
      get { return _mode; }
      set { _mode = value; }
    }
    private readonly List<ItemList> _items = new List<ItemList>();
    [ProtoMember(9, Name = "items", DataFormat = DataFormat.Default)]
    public List<ItemList> items {
      get { return _items; }
    }

    /// <summary>
    /// Plain strings, each written as its own length-delimited field 10 record, with order and
    /// duplicates kept as given.
    /// </summary>
    private readonly List<string> _roles = new List<string>();
    [ProtoMember(10, Name = "roles", DataFormat = DataFormat.Default)]
    public List<string> roles {
      get { return _roles; }
    }

    private bool _pall = default(bool);
    [ProtoMember(11, IsRequired = false, Name = "pall", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool pall {
      get { return _pall; }
      set { _pall = value; }
    }
    /// <summary>
    /// Same encoding as roles but under tag 12. The two lists are separate, and nothing in this
    /// type links pall to either of them.
    /// </summary>
    private readonly List<string> _pspList = new List<string>();
    [ProtoMember(12, Name = "pspList", DataFormat = DataFormat.Default)]
    public List<string> pspList {
      get { return _pspList; }
    }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
      return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
}
