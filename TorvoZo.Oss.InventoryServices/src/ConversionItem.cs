/*
 * Tracks one source record through a catalog conversion: its id, its localized name and
 * description, the converted result, at most one error, any number of localization warnings, and
 * the references still waiting to be fixed up. Each public constructor takes one source type,
 * reads texts through ConversionContext.Text, and chains to the private constructor that stores
 * the source object. Conversion code then calls AddConverted, the AddErrorIssue and
 * AddWarningIssue methods, and RegisterFixup. ConversionReport keys items by Id and reads Error,
 * Warnings and DisplayName when it writes its output.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using TorvoZo.Oss.InventoryServices.Proxy;

namespace TorvoZo.Oss.InventoryServices
{
    public class ConversionItem
    {
        private string _id;
        private object _sourceItem;
        private object _targetItem;
        private string _name;
        private string _description;
        /// <summary>
        /// Holds at most one error; the AddErrorIssue methods refuse to replace it once set.
        /// </summary>
        private ConversionErrorIssue _error;

        private List<ConversionWarningIssue> _warnings
            = new List<ConversionWarningIssue>();

        /// <summary>
        /// Links from the converted object to other items. They are filled in later by id, once the
        /// referenced objects exist.
        /// </summary>
        private List<ConversionFixupDefinition> _referencesToBeFixed
            = new List<ConversionFixupDefinition>();

        public ConversionItem(AttributeType item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            if (item.Name!=null)
                _name = context.Text(item.Name);
            if (item.Description != null)
                _description = context.Text(item.Description);
        }
        /// <summary>
        /// Here Name always goes through context.Text. ShortName becomes the description as it is,
        /// without passing through context.Text.
        /// </summary>
        public ConversionItem(Tax item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            _name = context.Text(item.Name);
            if (item.ShortName!=null)
                _description = item.ShortName;
        }

		/// <summary>
		/// Takes only the id and ShortName. ShortName becomes the name as it is, and the
		/// description stays null.
		/// </summary>
		public ConversionItem (TaxModel item, ConversionContext context)
			: this (item)
		{
			_id = item.Id;
			if (item.ShortName != null)
				_name = item.ShortName;
		}

		public ConversionItem(Product item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            if (item.Name != null)
                _name = context.Text(item.Name);
            if (item.Description != null)
                _description = context.Text(item.Description);
        }
        public ConversionItem(TicketMedia item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            if (item.Name != null)
                _name = context.Text(item.Name);
            if (item.Description != null)
                _description = context.Text(item.Description);
        }
        public ConversionItem(PrintMask item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            if (item.Name != null)
                _name = context.Text(item.Name);
            if (item.Description != null)
                _description = context.Text(item.Description);
        }
        public ConversionItem(TimePeriod item, ConversionContext context)
            : this(item)
        {
            _id = item.Id;
            if (item.Name != null)
                _name = context.Text(item.Name);
            if (item.Description != null)
                _description = context.Text(item.Description);
        }

        /// <summary>
        /// Every public constructor chains here first, so the source object is stored before the id
        /// and texts are set.
        /// </summary>
        private ConversionItem(object item)
        {
            _sourceItem = item;
        }

        public object SourceItem
        {
            get { return _sourceItem; }
        }

		public object TargetItem
		{
			get { return _targetItem; }
		}

        public string Id
        {
            get { return _id; }
        }

        public string Name
        {
            get { return _name; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Gives the runtime type of the source object. A subclass therefore shows its own name in
        /// DisplayName and still matches its base types in ConversionReport.GetItems.
        /// </summary>
        public Type SourceType
        {
            get { return _sourceItem.GetType(); }
        }

		/// <summary>
		/// Reads the type of the converted object, so AddConverted must have been called first.
		/// </summary>
		public Type TargetType
		{
			get { return _targetItem.GetType(); }
		}

        public ConversionErrorIssue Error
        {
            get { return _error; }
        }

        public ICollection<ConversionWarningIssue> Warnings
        {
            get { return _warnings; }
        }

        /// <summary>
        /// Records the converted object; a later call replaces the earlier one.
        /// </summary>
        internal void AddConverted(object converted)
        {
            _targetItem = converted;
        }

        /// <summary>
        /// True while at least one fixup is registered.
        /// </summary>
        internal bool ToBeFixed
        {
            get
            {
                return _referencesToBeFixed.Count > 0;
            }
        }

        /// <summary>
        /// Records a failure caused by an exception. A second error on the same item throws
        /// InvalidOperationException, whichever overload set the first one.
        /// </summary>
        internal void AddErrorIssue(Exception ex)
        {
            if (Error == null)
            {
                _error = new ConversionErrorIssue(ex, this);
            }
            else
            {
                throw new InvalidOperationException("issue already added!");
            }
        }

        /// <summary>
        /// Records an error of the given kind that points at another item's id, such as a reference
        /// to an item that itself failed.
        /// </summary>
        internal void AddErrorIssue(ConversionIssueKind kind, string id)
        {
            if (Error == null)
            {
                _error = new ConversionErrorIssue(kind, id,this);
            }
            else
            {
                throw new InvalidOperationException("issue already added!");
            }
        }
        /// <summary>
        /// Records that id could not be resolved to an item of referencedType.
        /// </summary>
        internal void AddErrorIssue(string id,Type referencedType)
        {
            if (Error == null)
            {
                _error = new ConversionErrorIssue(id, referencedType, this);
            }
            else
            {
                throw new InvalidOperationException("issue already added!");
            }
        }

        /// <summary>
        /// Warnings accumulate, unlike the single error, and each one keeps a back-link to this
        /// item.
        /// </summary>
        internal void AddWarningIssue(
            string missingLanguageCode,
            string substitutedLanguageCode,
            string substitutedText)
        {
            _warnings.Add(new ConversionWarningIssue(
                missingLanguageCode,
                substitutedLanguageCode,
                substitutedText,
                this));
        }

        /// <summary>
        /// Registers a fixup that writes the resolved object straight into the given field of
        /// toBeFixed.
        /// </summary>
        internal void RegisterFixup(object toBeFixed, string referencedId, FieldInfo fieldInfo)
        {
            _referencesToBeFixed.Add(
                new ConversionFieldInfoFixupDefinition(toBeFixed,referencedId,fieldInfo)
               );
        }

        /// <summary>
        /// Registers a fixup that hands toBeFixed and the resolved object to a delegate.
        /// </summary>
        internal void RegisterFixup(
            object toBeFixed, 
            string referencedId, 
            ConversionDelegateFixupDefinition.DoFixup fixup)
        {
            _referencesToBeFixed.Add(
                new ConversionDelegateFixupDefinition(toBeFixed,referencedId, fixup)
               );
        }

        /// <summary>
        /// Exposes the live list, not a copy, so changes made by a caller affect this item.
        /// </summary>
        internal IList<ConversionFixupDefinition> ReferencesToBeFixed
        {
            get
            {
                return _referencesToBeFixed;
            }
        }

        /// <summary>
        /// Built as type name, colon and name, then the description in parentheses when it is not
        /// empty. For a Product named "Bread" with description "Whole" this gives "Product: Bread
        /// (Whole) " with a trailing space; without a description it gives just "Product: Bread".
        /// </summary>
        public string DisplayName
        {
            get
            {
                string result = SourceType.Name +": "+Name;
                if (!String.IsNullOrEmpty(Description))
                {
                    result+="" +" ("+ Description+") ";
                }
                return result;
            }
        }
    }
}
