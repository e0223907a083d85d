/*
 * Lets a user browse lists in one read-only grid and edit one student through 17 text boxes, all
 * backed by a single DataLayer. Save copies each box into the DataLayer's properties, saves,
 * writes the properties back and reloads the student list. Load and Delete key on the first box.
 * The boxes, the labels and the copies in SaveStudent and ShowStudent share one index order, so a
 * field must be moved in all of them together.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using StudentTrackingSystem.DataAccessLayer;
namespace StudentTrackingSystem
{
    /// <summary>
    /// The main window, built in code: a grid for the lists and one box for each student field,
    /// all working on one DataLayer.
    /// </summary>
    class MainForm : Form
    {
        /// <summary>
        /// Every handler uses this one object, so its properties hold the form's current student
        /// between clicks.
        /// </summary>
        DataLayer data = new DataLayer();
        DataGridView grid = new DataGridView();
        // One box for each student field, in the order of SaveAll's columns.
        TextBox[] boxes = new TextBox[17];
        /// <summary>
        /// The constructor's loop reads this by index, so it needs at least as many entries as
        /// boxes or that loop throws.
        /// </summary>
        string[] labels = { "First Name", "Middle Initial", "Last Name", "Birthday", "Person", "Contact Number", "Address", "Sex", "Stream", "Mathematics", "Physics", "Chemistry", "Biology", "Batch", "Email ID", "Roll Number", "Photo" };

        public MainForm()
        {
            Text = "Student Tracking System";
            ClientSize = new Size(890, 560);
            grid.SetBounds(10, 45, 480, 505);
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
            AddButton("Students", 10, 10, delegate { grid.DataSource = data.LoadStudentGrid(); });
            AddButton("All Students", 130, 10, delegate { grid.DataSource = data.LoadAllStudentGrid(); });
            AddButton("Teachers", 250, 10, delegate { grid.DataSource = data.LoadTeacherGrid(); });
            AddButton("Non-Teaching Staff", 370, 10, delegate { grid.DataSource = data.LoadNonTechGrid(); });
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                // Rows are 26 pixels apart, so box 16 sits at y = 45 + 16 × 26 = 461 and ends at
                // 481, above the buttons at 500.
                label.SetBounds(505, 48 + i * 26, 100, 20);
                Controls.Add(label);
                boxes[i] = new TextBox();
                boxes[i].SetBounds(610, 45 + i * 26, 270, 20);
                Controls.Add(boxes[i]);
            }
            AddButton("Save", 505, 500, SaveStudent);
            AddButton("Load", 625, 500, delegate
            {
                // Loads the student whose first name is in the first box. With no match, data
                // keeps its values, so the boxes show what it held before.
                data.SetValuetoStudentBL(boxes[0].Text);
                ShowStudent();
            });
            AddButton("Delete", 745, 500, delegate
            {
                data.DeleteValue(boxes[0].Text);
                // Shows the student list even if another list was on screen.
                grid.DataSource = data.LoadStudentGrid();
            });
        }

        void AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, y, 115, 28);
            button.Click += click;
            Controls.Add(button);
        }

        // Save Current Student**************************************
        void SaveStudent(object sender, EventArgs e)
        {
            data.FirstName = boxes[0].Text;
            data.MiddleInitial = boxes[1].Text;
            data.LastName = boxes[2].Text;
            data.BirthDay = boxes[3].Text;
            data.Person = boxes[4].Text;
            data.ContactNumber = boxes[5].Text;
            data.Address = boxes[6].Text;
            data.Sex = boxes[7].Text;
            data.Stream = boxes[8].Text;
            data.Mathematics = boxes[9].Text;
            data.Physics = boxes[10].Text;
            data.Chemistry = boxes[11].Text;
            data.Biology = boxes[12].Text;
            data.Batch = boxes[13].Text;
            data.EmailID = boxes[14].Text;
            data.RollNumber = boxes[15].Text;
            data.Photo = boxes[16].Text;
            data.SaveAll();
            // Shows what the setters made of the input: a box left empty comes back as its
            // default, such as N/a, or Morning for Batch.
            ShowStudent();
            grid.DataSource = data.LoadStudentGrid();
        }

        void ShowStudent()
        {
            boxes[0].Text = data.FirstName;
            boxes[1].Text = data.MiddleInitial;
            boxes[2].Text = data.LastName;
            boxes[3].Text = data.BirthDay;
            boxes[4].Text = data.Person;
            boxes[5].Text = data.ContactNumber;
            boxes[6].Text = data.Address;
            boxes[7].Text = data.Sex;
            boxes[8].Text = data.Stream;
            boxes[9].Text = data.Mathematics;
            boxes[10].Text = data.Physics;
            boxes[11].Text = data.Chemistry;
            boxes[12].Text = data.Biology;
            boxes[13].Text = data.Batch;
            boxes[14].Text = data.EmailID;
            boxes[15].Text = data.RollNumber;
            boxes[16].Text = data.Photo;
        }
    }
}
