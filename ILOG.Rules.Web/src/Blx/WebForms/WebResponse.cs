/*
 * Defines the data-contract shapes that the rule editor server serializes to JSON. A base response
 * carries a status, a message, an editor reference and a timestamp. Subclasses add the payload for
 * refreshing the editor, returning predictions, or listing pictures or resources. The refresh and
 * prediction shapes each carry a RequestType field preset to their own request type.
 * WebPredictionItem describes one completion entry. The value-editor shape stands apart from the
 * base response and carries no status or message.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ILOG.Rules.Web.Blx.WebForms
{
	#region Classes to build Json response
	[DataContract]
	internal class RuleEditorServerResponse
	{
		[DataMember]
		public int Status;
		[DataMember]
		public string Message;
		[DataMember]
		public string EditorReference;
		[DataMember]
		public string Timestamp;

		/// <summary>
		/// Used by the picture and resource responses. EditorReference and Timestamp stay null.
		/// </summary>
		public RuleEditorServerResponse(int status, string message)
		{
			this.Status = status;
			this.Message = message;
			this.EditorReference = null;
			this.Timestamp = null;
		}

		public RuleEditorServerResponse(int status, string message, string editorReference, string timestamp)
		{
			this.Status = status;
			this.Message = message;
			this.EditorReference = editorReference;
			this.Timestamp = timestamp;
		}
	}

	[DataContract]
	internal class RuleEditorServerResponseRefreshEditor : RuleEditorServerResponse
	{
		[DataMember]
		public string RuleText;
		[DataMember]
		public string[] Tooltips;
		[DataMember]
		public string ProblemList;
		[DataMember]
		public bool IgnoreRuleText;
		/// <summary>
		/// The field initializer sets this for every instance, whichever constructor runs. It is
		/// serialized with each refresh reply.
		/// </summary>
		[DataMember]
		public RuleEditorServerRequestType RequestType = RuleEditorServerRequestType.RequestTypeRefreshEditor;

		/// <summary>
		/// This overload leaves ProblemList null. The next overload also fills ProblemList from
		/// pbList.
		/// </summary>
		public RuleEditorServerResponseRefreshEditor(int status, string message, string editorReference, string timestamp, string text, string[] tooltips, bool ignoreRuleText) : base(status, message, editorReference, timestamp)
		{
			this.RuleText = text;
			this.Tooltips = tooltips;
			this.IgnoreRuleText = ignoreRuleText;
		}

		public RuleEditorServerResponseRefreshEditor(int status, string message, string editorReference, string timestamp, string text, string pbList, string[] tooltips, bool ignoreRuleText) : base(status, message, editorReference, timestamp)
		{
			this.RuleText = text;
			this.Tooltips = tooltips;
			this.ProblemList = pbList;
			this.IgnoreRuleText = ignoreRuleText;
		}
	}

	[DataContract]
	internal class RuleEditorServerResponseGetPredictions : RuleEditorServerResponse
	{
		[DataMember]
		public List<WebPredictionItem> PredictionItems;
		[DataMember]
		public RuleEditorServerRequestType RequestType = RuleEditorServerRequestType.RequestTypeGetPredictions;

		/// <summary>
		/// The parameter order here is timestamp, then editorReference, while the base constructor
		/// takes editorReference, then timestamp. Callers must pass the values in this order or the
		/// two fields are swapped.
		/// </summary>
		public RuleEditorServerResponseGetPredictions(int status, string message, string timestamp, string editorReference, List<WebPredictionItem> predictionItems) : base(status, message, editorReference, timestamp)
		{
			this.PredictionItems = predictionItems;
		}
	}

	[DataContract]
	internal class RuleEditorServerResponseGetPictures : RuleEditorServerResponse
	{
		[DataMember]
		public List<string> Urls;

		public RuleEditorServerResponseGetPictures(int status, string message, List<string> urls) : base(status, message)
		{
			this.Urls = urls;
		}
	}

	[DataContract]
	internal class RuleEditorServerResponseGetResources: RuleEditorServerResponse
	{
		[DataMember]
		public List<string> Resources;

		public RuleEditorServerResponseGetResources(int status, string message, List<string> resources) : base(status, message)
		{
			this.Resources = resources;
		}
	}

	[DataContract]
	internal class WebPredictionItem
	{
		/// <summary>
		/// The backing fields carry no DataMember. They reach the JSON only through the attributed
		/// properties below.
		/// </summary>
		private int _predictionType;
		private int _iconId;
		private string _textToDisplay;
		private string _valueToInsert;
		private string _concept;
		private string _valueEditor;
		private int _selectionOffset;
		private int _selectionLength;

		[DataMember]
		public int PredictionType
		{
			get
			{
				return (_predictionType);
			}

			set
			{
				_predictionType = value;
			}
		}

		[DataMember]
		public int IconId
		{
			get
			{
				return (_iconId);
			}

			set
			{
				_iconId = value;
			}
		}

		[DataMember]
		public string TextToDisplay
		{
			get
			{
				return (_textToDisplay);
			}

			set
			{
				_textToDisplay = value;
			}
		}

		[DataMember]
		public string ValueToInsert
		{
			get
			{
				return (_valueToInsert);
			}

			set
			{
				_valueToInsert = value;
			}
		}

		[DataMember]
		public string Concept
		{
			get
			{
				return (_concept);
			}

			set
			{
				_concept = value;
			}
		}

		[DataMember]
		public string ValueEditor
		{
			get
			{
				return (_valueEditor);
			}

			set
			{
				_valueEditor = value;
			}
		}

		[DataMember]
		public int SelectionOffset
		{
			get
			{
				return (_selectionOffset);
			}

			set
			{
				_selectionOffset = value;
			}
		}

		[DataMember]
		public int SelectionLength
		{
			get
			{
				return (_selectionLength);
			}

			set
			{
				_selectionLength = value;
			}
		}

		/// <summary>
		/// A null selectionOffset or selectionLength leaves the field at its default of 0. Once
		/// serialized, null and 0 cannot be told apart. For example, passing (null, 5) gives offset
		/// 0 and length 5.
		/// </summary>
		public WebPredictionItem(int predictionType, int iconId, string textToDisplay, string valueToInsert, string concept, string valueEditorKey, int? selectionOffset, int? selectionLength)
		{
			this._predictionType = predictionType;
			this._iconId = iconId;
			this._textToDisplay = textToDisplay;
			this._valueToInsert = valueToInsert;
			this._concept = concept;
			this._valueEditor = valueEditorKey;
			if (selectionOffset != null)
			{
				this._selectionOffset = (int)selectionOffset;
			}
			if (selectionLength != null)
			{
				this._selectionLength = (int)selectionLength;
			}
		}

		/// <summary>
		/// Joins the eight fields in constructor order with the delimiter, and null strings become
		/// empty. For example, type 1, icon 2, text "a", value "b", a null concept, a null editor,
		/// offset 0 and length 0 give "1||*||2||*||a||*||b||*||||*||||*||0||*||0".
		/// </summary>
		public override string ToString()
		{
			string delimiter = "||*||";
			string str = "";
			str = str + _predictionType + delimiter + _iconId + delimiter + _textToDisplay + delimiter + _valueToInsert + delimiter + _concept + delimiter + _valueEditor + delimiter + _selectionOffset + delimiter + _selectionLength;
			return (str);
		}
	}

	/// <summary>
	/// This class does not derive from RuleEditorServerResponse, so its JSON holds only these four
	/// members.
	/// </summary>
	[DataContract]
	internal class RuleEditorServerResponseGetValueEditor
	{
		[DataMember]
		public string ValueEditorKey;
		[DataMember]
		public string Script;
		[DataMember]
		public string EntryPoint;
		[DataMember]
		public ValueEditorScriptType ScriptType;
	}
	#endregion
}
