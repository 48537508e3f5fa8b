/*
 * Plain data holders for a user, a post's visibility, topics, linked pages and pictures, with no
 * logic beyond getting and setting fields. Each property's name is lower snake_case, so Json.NET's
 * default matching, which ignores case, binds a JSON key such as "screen_name" to the property of
 * the same name if these types are deserialized. User nests a VipInfo and an H5icon, and Pic nests
 * a Geo. The classes ending in 2 mirror the others but with stricter types: Pic2 nests Geo2, and
 * H5icon2.main is a string. No setter validates or depends on another, so the properties can be
 * set in any order.
 */
using System.Collections.Generic;

using System.Windows.Forms;
using Newtonsoft.Json;

namespace wbjson
{
    /// <summary>
    /// Holds only the valid flag as a non-nullable long, so a missing key leaves it at 0, the same
    /// as an explicit 0.
    /// </summary>
    public class VipInfo
    {
        private long _valid;
        public long valid
        {
            get
            {
                return _valid;
            }

            set
            {
                _valid = value;
            }
        }
    }

    /// <summary>
    /// Icon data whose main entry is left untyped, so any JSON value fits; H5icon2 is the variant
    /// that requires a string.
    /// </summary>
    public class H5icon
    {
        /// <summary>
        /// Declared as object so main can hold a string, number, object or array. Json.NET then
        /// stores a string as string, an integer as long, and an object or array as a JObject or
        /// JArray. Callers must test the runtime type before casting.
        /// </summary>
        private object _main;
        /// <summary>
        /// Stays null when the key is absent; when Json.NET fills this interface-typed property it
        /// creates a List&lt;string&gt;.
        /// </summary>
        private IList<string> _other;
        public object main
        {
            get
            {
                return _main;
            }

            set
            {
                _main = value;
            }
        }
        public IList<string> other
        {
            get
            {
                return _other;
            }

            set
            {
                _other = value;
            }
        }
    }

    /// <summary>
    /// User profile with mostly nullable fields, so an absent or JSON-null key reads back as null
    /// rather than 0 or false. The exceptions are ismember, a plain long, and the untyped valid and
    /// fansNum.
    /// </summary>
    public class User
    {
        /// <summary>
        /// A long id keeps large numeric user ids exact. Null means the id was not supplied.
        /// </summary>
        private long? _id;
        private string _screen_name;
        private string _profile_image_url;
        private string _profile_url;
        /// <summary>
        /// Nullable so a missing post count can be told apart from a real count of 0.
        /// </summary>
        private long? _statuses_count;
        /// <summary>
        /// Three-valued: true, false, or null when the verification state is not present.
        /// </summary>
        private bool? _verified;
        /// <summary>
        /// Text only; nothing here ties it to verified being true.
        /// </summary>
        private string _verified_reason;
        private string _description;
        private string _remark;
        /// <summary>
        /// Kept as a raw number; this class gives its values no meaning.
        /// </summary>
        private long? _verified_type;
        private string _gender;
        /// <summary>
        /// Nullable long passed through as received, with no range check.
        /// </summary>
        private long? _mbtype;
        /// <summary>
        /// Nested object left null when absent. Note that valid here is a long, while User.valid
        /// below is untyped.
        /// </summary>
        private VipInfo _vipInfo;
        /// <summary>
        /// Uses H5icon, so main may be any JSON value; compare H5icon2, which takes only strings.
        /// </summary>
        private H5icon _h5icon;
        /// <summary>
        /// Unlike the other numeric fields this one is not nullable. A missing key leaves 0, and an
        /// explicit JSON null makes Json.NET throw, because null cannot be converted to Int64.
        /// </summary>
        private long _ismember;
        /// <summary>
        /// Untyped, so whatever form the value arrives in is kept as is: true stays a bool, 1
        /// becomes a boxed long.
        /// </summary>
        private object _valid;
        /// <summary>
        /// Typed object because the count may come as a number or as formatted text. For example,
        /// 1200 is stored as a boxed long 1200 and "1.2万" as that string, so a direct (long) cast
        /// fails on the second.
        /// </summary>
        private object _fansNum;
        /// <summary>
        /// Relationship flags from the viewer's side; null means the relation was not reported.
        /// </summary>
        private bool? _follow_me;
        private bool? _following;
        public long? id
        {
            get
            {
                return _id;
            }

            set
            {
                _id = value;
            }
        }
        public string screen_name
        {
            get
            {
                return _screen_name;
            }

            set
            {
                _screen_name = value;
            }
        }
        public string profile_image_url
        {
            get
            {
                return _profile_image_url;
            }

            set
            {
                _profile_image_url = value;
            }
        }
        public string profile_url
        {
            get
            {
                return _profile_url;
            }

            set
            {
                _profile_url = value;
            }
        }
        public long? statuses_count
        {
            get
            {
                return _statuses_count;
            }

            set
            {
                _statuses_count = value;
            }
        }
        public bool? verified
        {
            get
            {
                return _verified;
            }

            set
            {
                _verified = value;
            }
        }
        public string verified_reason
        {
            get
            {
                return _verified_reason;
            }

            set
            {
                _verified_reason = value;
            }
        }
        public string description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }
        public string remark
        {
            get
            {
                return _remark;
            }

            set
            {
                _remark = value;
            }
        }
        public long? verified_type
        {
            get
            {
                return _verified_type;
            }

            set
            {
                _verified_type = value;
            }
        }
        public string gender
        {
            get
            {
                return _gender;
            }

            set
            {
                _gender = value;
            }
        }
        public long? mbtype
        {
            get
            {
                return _mbtype;
            }

            set
            {
                _mbtype = value;
            }
        }
        public VipInfo vipInfo
        {
            get
            {
                return _vipInfo;
            }

            set
            {
                _vipInfo = value;
            }
        }
        public H5icon h5icon
        {
            get
            {
                return _h5icon;
            }

            set
            {
                _h5icon = value;
            }
        }
        public long ismember
        {
            get
            {
                return _ismember;
            }

            set
            {
                _ismember = value;
            }
        }
        public object valid
        {
            get
            {
                return _valid;
            }

            set
            {
                _valid = value;
            }
        }
        public object fansNum
        {
            get
            {
                return _fansNum;
            }

            set
            {
                _fansNum = value;
            }
        }
        public bool? follow_me
        {
            get
            {
                return _follow_me;
            }

            set
            {
                _follow_me = value;
            }
        }
        public bool? following
        {
            get
            {
                return _following;
            }

            set
            {
                _following = value;
            }
        }
    }

    /// <summary>
    /// Visibility setting of a post, as two plain longs that default to 0 when absent; see Visible2
    /// for the identical twin.
    /// </summary>
    public class Visible
    {
        private long _type;
        private long _list_id;
        public long type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        public long list_id
        {
            get
            {
                return _list_id;
            }

            set
            {
                _list_id = value;
            }
        }
    }

    /// <summary>
    /// Topic title and link, both plain strings; null when absent.
    /// </summary>
    public class TopicStruct
    {
        private string _topic_title;
        private string _topic_url;
        public string topic_title
        {
            get
            {
                return _topic_title;
            }

            set
            {
                _topic_title = value;
            }
        }
        public string topic_url
        {
            get
            {
                return _topic_url;
            }

            set
            {
                _topic_url = value;
            }
        }
    }

    /// <summary>
    /// Card describing a linked page. Every field but type is a string, so ids stay text and keep
    /// leading zeros or non-digit characters.
    /// </summary>
    public class PageInfo
    {
        private string _page_id;
        /// <summary>
        /// Non-nullable: a missing type reads as 0, so 0 cannot be told apart from no type.
        /// </summary>
        private long _type;
        private string _page_title;
        private string _page_url;
        private string _page_pic;
        private string _page_desc;
        private string _object_type;
        /// <summary>
        /// Exists only on this class; PageInfo2 has no tips field, but has scheme and act_status
        /// instead.
        /// </summary>
        private string _tips;
        /// <summary>
        /// Kept as a string even when numeric-looking, so large ids are not parsed or rounded.
        /// </summary>
        private string _object_id;
        private string _content1;
        private string _content2;
        public string page_id
        {
            get
            {
                return _page_id;
            }

            set
            {
                _page_id = value;
            }
        }
        public long type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        public string page_title
        {
            get
            {
                return _page_title;
            }

            set
            {
                _page_title = value;
            }
        }
        public string page_url
        {
            get
            {
                return _page_url;
            }

            set
            {
                _page_url = value;
            }
        }
        public string page_pic
        {
            get
            {
                return _page_pic;
            }

            set
            {
                _page_pic = value;
            }
        }
        public string page_desc
        {
            get
            {
                return _page_desc;
            }

            set
            {
                _page_desc = value;
            }
        }
        public string object_type
        {
            get
            {
                return _object_type;
            }

            set
            {
                _object_type = value;
            }
        }
        public string tips
        {
            get
            {
                return _tips;
            }

            set
            {
                _tips = value;
            }
        }
        public string object_id
        {
            get
            {
                return _object_id;
            }

            set
            {
                _object_id = value;
            }
        }
        public string content1
        {
            get
            {
                return _content1;
            }

            set
            {
                _content1 = value;
            }
        }
        public string content2
        {
            get
            {
                return _content2;
            }

            set
            {
                _content2 = value;
            }
        }
    }

    /// <summary>
    /// Picture size data with width and height untyped, so either a number or a numeric string is
    /// accepted without a conversion error.
    /// </summary>
    public class Geo
    {
        /// <summary>
        /// A value of 690 is stored as a boxed long 690, while "690" stays the string "690". Code
        /// that needs a number must handle both.
        /// </summary>
        private object _width;
        private object _height;
        private bool _croped;
        /// <summary>
        /// Backing field for the byte property, the picture's size in bytes; 0 when absent.
        /// </summary>
        private long _byte;
        public object width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }
        public object height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }
        public bool croped
        {
            get
            {
                return _croped;
            }

            set
            {
                _croped = value;
            }
        }
        /// <summary>
        /// The @ lets the C# keyword byte serve as the property name, so it lines up with a JSON
        /// key named "byte".
        /// </summary>
        public long @byte
        {
            get
            {
                return _byte;
            }

            set
            {
                _byte = value;
            }
        }
    }

    /// <summary>
    /// One picture entry: id, URL and size label as strings, plus the Geo details.
    /// </summary>
    public class Pic
    {
        private string _pid;
        private string _url;
        private string _size;
        /// <summary>
        /// Null when the entry carries no geo object; check before reading width or height.
        /// </summary>
        private Geo _geo;
        public string pid
        {
            get
            {
                return _pid;
            }

            set
            {
                _pid = value;
            }
        }
        public string url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
            }
        }
        public string size
        {
            get
            {
                return _size;
            }

            set
            {
                _size = value;
            }
        }
        public Geo geo
        {
            get
            {
                return _geo;
            }

            set
            {
                _geo = value;
            }
        }
    }


    /// <summary>
    /// Same shape as VipInfo: a single non-nullable long valid that defaults to 0.
    /// </summary>
    public class VipInfo2
    {
        private long _valid;
        public long valid
        {
            get
            {
                return _valid;
            }

            set
            {
                _valid = value;
            }
        }
    }

    /// <summary>
    /// Like H5icon, but main is a string. A JSON object or array in that slot cannot be bound to
    /// it, and Json.NET raises an error instead of storing it.
    /// </summary>
    public class H5icon2
    {
        private string _main;
        private IList<string> _other;
        public string main
        {
            get
            {
                return _main;
            }

            set
            {
                _main = value;
            }
        }
        /// <summary>
        /// Same list semantics as H5icon.other: null when absent, otherwise a List&lt;string&gt;.
        /// </summary>
        public IList<string> other
        {
            get
            {
                return _other;
            }

            set
            {
                _other = value;
            }
        }
    }



    /// <summary>
    /// Field-for-field copy of Visible, with both values defaulting to 0.
    /// </summary>
    public class Visible2
    {
        private long _type;
        private long _list_id;
        public long type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        public long list_id
        {
            get
            {
                return _list_id;
            }

            set
            {
                _list_id = value;
            }
        }
    }

    /// <summary>
    /// Stricter form of Geo: width and height are longs, so they default to 0 when absent. A text
    /// value that cannot be converted to a number makes deserialization throw, where Geo would keep
    /// it.
    /// </summary>
    public class Geo2
    {
        /// <summary>
        /// A JSON 690 binds directly, and a numeric string such as "690" is converted by Json.NET
        /// to 690.
        /// </summary>
        private long _width;
        private long _height;
        /// <summary>
        /// Plain bool that defaults to false when the key is missing.
        /// </summary>
        private bool _croped;
        private long _byte;
        public long width
        {
            get
            {
                return _width;
            }

            set
            {
                _width = value;
            }
        }
        public long height
        {
            get
            {
                return _height;
            }

            set
            {
                _height = value;
            }
        }
        public bool croped
        {
            get
            {
                return _croped;
            }

            set
            {
                _croped = value;
            }
        }
        /// <summary>
        /// Same verbatim keyword name as Geo.@byte, again a non-nullable long.
        /// </summary>
        public long @byte
        {
            get
            {
                return _byte;
            }

            set
            {
                _byte = value;
            }
        }
    }

    /// <summary>
    /// Same as Pic except that geo is a Geo2, so the picture's dimensions come out as numbers.
    /// </summary>
    public class Pic2
    {
        private string _pid;
        private string _url;
        private string _size;
        private Geo2 _geo;
        public string pid
        {
            get
            {
                return _pid;
            }

            set
            {
                _pid = value;
            }
        }
        public string url
        {
            get
            {
                return _url;
            }

            set
            {
                _url = value;
            }
        }
        public string size
        {
            get
            {
                return _size;
            }

            set
            {
                _size = value;
            }
        }
        public Geo2 geo
        {
            get
            {
                return _geo;
            }

            set
            {
                _geo = value;
            }
        }
    }

    /// <summary>
    /// Page card variant with a scheme link and act_status, but without tips. Ids and text stay
    /// strings, as in PageInfo.
    /// </summary>
    public class PageInfo2
    {
        private string _page_id;
        private string _page_title;
        private string _page_url;
        /// <summary>
        /// Extra link string absent from PageInfo; null when not supplied.
        /// </summary>
        private string _scheme;
        private string _page_pic;
        private string _content1;
        /// <summary>
        /// Non-nullable like PageInfo.type, so 0 doubles as not present.
        /// </summary>
        private long _type;
        private string _content2;
        private string _object_type;
        /// <summary>
        /// Non-nullable long: 0 both when the key is missing and when it is sent as 0.
        /// </summary>
        private long _act_status;
        private string _object_id;
        private string _page_desc;
        public string page_id
        {
            get
            {
                return _page_id;
            }

            set
            {
                _page_id = value;
            }
        }
        public string page_title
        {
            get
            {
                return _page_title;
            }

            set
            {
                _page_title = value;
            }
        }
        public string page_url
        {
            get
            {
                return _page_url;
            }

            set
            {
                _page_url = value;
            }
        }
        public string scheme
        {
            get
            {
                return _scheme;
            }

            set
            {
                _scheme = value;
            }
        }
        public string page_pic
        {
            get
            {
                return _page_pic;
            }

            set
            {
                _page_pic = value;
            }
        }
        public string content1
        {
            get
            {
                return _content1;
            }

            set
            {
                _content1 = value;
            }
        }
        public long type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }
        public string content2
        {
            get
            {
                return _content2;
            }

            set
            {
                _content2 = value;
            }
        }
        public string object_type
        {
            get
            {
                return _object_type;
            }

            set
            {
                _object_type = value;
            }
        }
        public long act_status
        {
            get
            {
                return _act_status;
            }

            set
            {
                _act_status = value;
            }
        }
        public string object_id
        {
            get
            {
                return _object_id;
            }

            set
            {
                _object_id = value;
            }
        }
        public string page_desc
        {
            get
            {
                return _page_desc;
            }

            set
            {
                _page_desc = value;
            }
        }
    }
}
