/*
 * Runs a chain of modal object detail dialogs. Each dialog hands back a ReturnData, and while that
 * data asks to reopen, a new ObjectDetailsForm is built from its ids, given the previous data,
 * shown, read back and disposed. ReturnData carries the outcome flags, the bounds of the closed
 * form and the ids for the next dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CivilProt
{
	public class FormActivator
	{
		public class ReturnData
		{
			/// <summary>
			/// The flags start false and change only through the setters below; no setter turns
			/// reopen back off, so once set it stays set for that instance.
			/// </summary>
			private Boolean		dataChanged = false;
			private Boolean		deleted = false;
			private Boolean		reopen = false;
			private Rectangle	bounds;
			//
			private Int32		municipalityId = -1;
			private Int32		classId = -1;
			private Int32		objectId = -1;
			private Int32		roleId = -1;
			private Int32		locationId = -1;

			public ReturnData()
			{
			}

			public Boolean DataChanged
			{
				get { return dataChanged; }
			}

			public Boolean Deleted
			{
				get { return deleted; }
			}

			public Boolean Reopen
			{
				get { return reopen; }
			}

			public Rectangle Bounds
			{
				get { return bounds; }
			}

			public Int32 MunicipalityId
			{
				get { return municipalityId; }
			}

			public Int32 ClassId
			{
				get { return classId; }
			}

			public Int32 ObjectId
			{
				get { return objectId; }
			}

			public Int32 RoleId
			{
				get { return roleId; }
			}

			public Int32 LocationId
			{
				get { return locationId; }
			}

			public void SetDataChange(Boolean dataChanged)
			{
				this.dataChanged = dataChanged;
			}

			public void SetDeleted(Boolean deleted)
			{
				this.deleted = deleted;
			}

			public void SetReopenObject(Int32 municipalityId, Int32 classId, Int32 objectId)
			{
				this.reopen = true;
				this.municipalityId = municipalityId;
				this.classId = classId;
				this.objectId = objectId;
			}

			/// <summary>
			/// classId and objectId keep their current values, so on a fresh instance ObjectId
			/// stays -1 and the reopened form is created for a new object.
			/// </summary>
			public void SetReopenNewChildObject(Int32 municipalityId, Int32 locationId)
			{
				this.reopen = true;
				this.municipalityId = municipalityId;
				this.locationId = locationId;
			}

			public void SetReopenRole(Int32 municipalityId, Int32 classId, Int32 objectId, Int32 roleId)
			{
				this.reopen = true;
				this.municipalityId = municipalityId;
				this.classId = classId;
				this.objectId = objectId;
				this.roleId = roleId;
			}

			public void SetBounds(Rectangle bounds)
			{
				this.bounds = bounds;
			}
		};

    public static void ShowObjectDetailsForm(ObjectDetailsForm form, Form owner)
    {
      // ShowDialog blocks until the form closes; only then are its return data and final bounds
      // read.
      form.ShowDialog(owner);
      ReturnData r = form.GetReturnData();
		  r.SetBounds(form.Bounds);
      ReopenObjectDetailsForm(r, owner);
    }

    public static void ReopenObjectDetailsForm(ReturnData reopen, Form owner)
    {
		  // Null data or a false Reopen means no further dialog follows.
		  if ((null == reopen) || !reopen.Reopen)
		  {
			  return;
		  }
		  do
		  {
			  ObjectDetailsForm	form;
			  // Example: SetReopenObject(2, 5, 17) opens object 17 of class 5, while
			  // SetReopenNewChildObject(2, 9) leaves ObjectId at -1 and opens a new-object form
			  // with class and object -1.
			  if (reopen.ObjectId >= 0)
			  {
				  form = new ObjectDetailsForm(false, reopen.MunicipalityId, reopen.ClassId, reopen.ObjectId);
			  }
			  else
			  {
				  form = new ObjectDetailsForm(true, reopen.MunicipalityId, -1, -1);
			  }
			  form.SetReopenData(reopen);
			  form.ShowDialog(owner);
			  reopen = form.GetReturnData();
			  reopen.SetBounds(form.Bounds);
			  // The return data and bounds are read before Dispose, and the loop continues for as
			  // long as the newest data asks to reopen.
			  form.Dispose();
		  }
		  while (reopen.Reopen);
    }
}
}
