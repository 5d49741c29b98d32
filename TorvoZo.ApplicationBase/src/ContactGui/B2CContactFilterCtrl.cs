/*
 * A search panel whose four text boxes edit the last name, first name, zip code and city of a
 * ContactSearchCriteria object through one BindingSource. Assigning SearchCriteria makes that
 * object the binding source's only item, so the boxes show and edit it. Typed text reaches the
 * object only when EndCurrentEdit is called, so callers should call it before reading
 * SearchCriteria. An Enter press in any of the boxes is raised again as one internal event, with
 * this control as the sender.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.ApplicationBase.ContactGui
{
   /// <summary>
   /// Data control for B2C contact filter criteria.
   /// </summary>
   public class B2CContactFilterCtrl : UserControl
   {
      public delegate void EnterButtonPressed(object sender, EventArgs e);

      /// <summary>
      /// Holds the same object that is bound, so values committed by EndCurrentEdit can be read
      /// back through SearchCriteria.
      /// </summary>
      private ContactSearchCriteria _searchCriteria;

      private IContainer components;
      private FilterTextBox tbxFirstName;
      private FilterTextBox tbxLastName;
      private FilterTextBox tbxZipCode;
      private FilterTextBox tbxCity;
      private BindingSource ContactSearchCriteriaBindingSource;
      private Label labelInstruction;
      private Label labelContactFilter;
      private TableLayoutPanel tableLayoutPanel1;

      /// <summary>
      /// Default constructor.
      /// </summary>
      public B2CContactFilterCtrl()
      {
         InitializeComponent();

         // All four boxes share one handler, so subscribers cannot tell which field the Enter
         // press came from.
         tbxLastName.OnEnterButtonPressed += tbx_OnEnterButtonPressed;
         tbxFirstName.OnEnterButtonPressed += tbx_OnEnterButtonPressed;
         tbxZipCode.OnEnterButtonPressed += tbx_OnEnterButtonPressed;
         tbxCity.OnEnterButtonPressed += tbx_OnEnterButtonPressed;
      }

      /// <summary>
      /// Return if the EnterButton has been pressed in any the text fields.
      /// </summary>
      private void tbx_OnEnterButtonPressed(object sender, EventArgs e)
      {
         // If nothing has subscribed, the Enter press is dropped.
         if (OnEnterButtonPressed != null)
         {
            // forward the event to the caller.
            OnEnterButtonPressed(this, new EventArgs());
         }
      }

      /// <summary>
      /// Event for the EnterButton has been pressed in the SearchBar.
      /// </summary>
      internal event EventHandler<EventArgs> OnEnterButtonPressed;

      /// <summary>
      /// Expose the search criteria.
      /// </summary>
      public ContactSearchCriteria SearchCriteria
      {
         get { return _searchCriteria; }
         set
         {
            if (value != null)
            {
               _searchCriteria = value;
               // Clearing before adding keeps exactly one item in the binding source, so the boxes
               // show the new criteria and not an earlier object.
               ContactSearchCriteriaBindingSource.Clear();
               ContactSearchCriteriaBindingSource.Add(_searchCriteria);
            }
            else
            {
               _searchCriteria = null;
               // With null the list is left empty, and the boxes have no object to show or write
               // to.
               ContactSearchCriteriaBindingSource.Clear();
            }
         }
      }

      /// <summary>
      /// Set the initial keyboard focus.
      /// </summary>
      public void SetInitialFocus()
      {
         // The last name box gets focus first, and selecting its text lets new typing replace the
         // old value.
         tbxLastName.Focus();
         tbxLastName.SelectAll();
      }

      /// <summary>
      /// End the current edit.
      /// </summary>      
      public void EndCurrentEdit()
      {
         // All four fields bind through the same BindingSource and so share one binding manager.
         // Ending the edit here commits pending text from every field into the criteria. Call it
         // before reading SearchCriteria.
         // Mono's binding manager ends the edit without taking the fields' text first, as the .NET Framework's does.
         foreach (Binding binding in tbxLastName.DataBindings["Text"].BindingManagerBase.Bindings)
            binding.WriteValue();
         tbxLastName.DataBindings["Text"].BindingManagerBase.EndCurrentEdit();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // The container owns the binding source, so disposing it disposes that binding source
         // too.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new Container();
         ComponentResourceManager resources = new ComponentResourceManager(typeof(B2CContactFilterCtrl));
         this.ContactSearchCriteriaBindingSource = new BindingSource(this.components);
         this.labelInstruction = new Label();
         this.labelContactFilter = new Label();
         this.tableLayoutPanel1 = new TableLayoutPanel();
         this.tbxCity = new FilterTextBox();
         this.tbxFirstName = new FilterTextBox();
         this.tbxLastName = new FilterTextBox();
         this.tbxZipCode = new FilterTextBox();
         Label lblFirstName = new Label();
         Label lblLastName = new Label();
         Label lblZipCode = new Label();
         Label lblCity = new Label();
         ((ISupportInitialize)(this.ContactSearchCriteriaBindingSource)).BeginInit();
         this.tableLayoutPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // lblFirstName
         // 
         resources.ApplyResources(lblFirstName, "lblFirstName");
         lblFirstName.Name = "lblFirstName";
         // 
         // lblLastName
         // 
         resources.ApplyResources(lblLastName, "lblLastName");
         lblLastName.Name = "lblLastName";
         // 
         // lblZipCode
         // 
         resources.ApplyResources(lblZipCode, "lblZipCode");
         lblZipCode.Name = "lblZipCode";
         // 
         // lblCity
         // 
         resources.ApplyResources(lblCity, "lblCity");
         lblCity.Name = "lblCity";
         // 
         // ContactSearchCriteriaBindingSource
         // 
         this.ContactSearchCriteriaBindingSource.AllowNew = false;
         this.ContactSearchCriteriaBindingSource.DataSource = typeof(ContactSearchCriteria);
         // 
         // labelInstruction
         // 
         resources.ApplyResources(this.labelInstruction, "labelInstruction");
         this.tableLayoutPanel1.SetColumnSpan(this.labelInstruction, 4);
         this.labelInstruction.Name = "labelInstruction";
         // 
         // labelContactFilter
         // 
         resources.ApplyResources(this.labelContactFilter, "labelContactFilter");
         this.tableLayoutPanel1.SetColumnSpan(this.labelContactFilter, 4);
         this.labelContactFilter.ForeColor = Color.Black;
         this.labelContactFilter.Name = "labelContactFilter";
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.labelContactFilter, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.tbxCity, 3, 2);
         this.tableLayoutPanel1.Controls.Add(this.tbxFirstName, 3, 1);
         this.tableLayoutPanel1.Controls.Add(this.tbxLastName, 1, 1);
         this.tableLayoutPanel1.Controls.Add(lblLastName, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.tbxZipCode, 1, 2);
         this.tableLayoutPanel1.Controls.Add(this.labelInstruction, 0, 3);
         this.tableLayoutPanel1.Controls.Add(lblZipCode, 0, 2);
         this.tableLayoutPanel1.Controls.Add(lblFirstName, 2, 1);
         this.tableLayoutPanel1.Controls.Add(lblCity, 2, 2);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // tbxCity
         // 
         this.tbxCity.DataBindings.Add(new Binding("Text", this.ContactSearchCriteriaBindingSource, "AddressCity", true));
         resources.ApplyResources(this.tbxCity, "tbxCity");
         this.tbxCity.Name = "tbxCity";
         // 
         // tbxFirstName
         // 
         this.tbxFirstName.DataBindings.Add(new Binding("Text", this.ContactSearchCriteriaBindingSource, "FirstName", true));
         resources.ApplyResources(this.tbxFirstName, "tbxFirstName");
         this.tbxFirstName.Name = "tbxFirstName";
         // 
         // tbxLastName
         // 
         this.tbxLastName.DataBindings.Add(new Binding("Text", this.ContactSearchCriteriaBindingSource, "LastName", true));
         resources.ApplyResources(this.tbxLastName, "tbxLastName");
         this.tbxLastName.Name = "tbxLastName";
         // 
         // tbxZipCode
         // 
         this.tbxZipCode.DataBindings.Add(new Binding("Text", this.ContactSearchCriteriaBindingSource, "AddressZipCode", true));
         resources.ApplyResources(this.tbxZipCode, "tbxZipCode");
         this.tbxZipCode.Name = "tbxZipCode";
         // 
         // B2CContactFilterCtrl
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = AutoScaleMode.Font;
         this.Controls.Add(this.tableLayoutPanel1);
         this.Name = "B2CContactFilterCtrl";
         ((ISupportInitialize)(this.ContactSearchCriteriaBindingSource)).EndInit();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}
