/*
 * Drives the shared-parameter and family-parameter commands through their forms with
 * Model.RunWithForm, and calls DataStoreUtil directly for binding and reading parameters. Binding
 * runs inside a document transaction and needs a shared parameter file set on the Application. The
 * tests switch SharedParametersFilename between a temporary file and null to cover both cases.
 * After each command they check which elements gained a parameter or kept which values.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Xunit;

namespace UIButtonDemo.Tests
{
    public class ParameterTests
    {
        /// <summary>
        /// Opens a transaction, calls CreatShareParam, commits, and returns whether CreatShareParam
        /// reported success.
        /// </summary>
        static bool Bind(ExternalCommandData data, string name, CategorySet categories)
        {
            Transaction transaction = new Transaction(data.Doc(), "绑定");
            transaction.Start();
            bool created = DataStoreUtil.CreatShareParam(data.Doc(), data.Application.Application, name, ParameterType.Text, categories, true, true);
            transaction.Commit();
            return created;
        }

        static CategorySet Categories(ExternalCommandData data, params string[] elementNames)
        {
            // Collects the categories of the named elements into a new CategorySet for
            // CreatShareParam.
            CategorySet categories = data.Application.Application.Create.NewCategorySet();
            foreach (string name in elementNames)
            {
                categories.Insert(data.Named(name).Category);
            }
            return categories;
        }

        [Fact]
        public void CreateBindsANewParameterToTheTickedCategoriesAndReportsAMissingFile()
        {
            ExternalCommandData data = Model.Open("FamilyInstance|门|M1||类型=单扇门", "FamilyInstance|窗|C1||类型=推拉窗", "HostObject|墙|W1||类型=常规");
            string sharedFile = Model.TempFile(".txt");
            // The shared file is created with 编码 bound to the window category, then unset so the
            // form's first create attempt finds no file.
            data.Application.Application.SharedParametersFilename = sharedFile;
            Bind(data, "编码", Categories(data, "C1"));
            data.Application.Application.SharedParametersFilename = null;

            Result result = Model.RunWithForm<FormParameter>(data, "UIButtonDemo.ShareParameterManage", form =>
            {
                CheckedListBox categories = form.Find<CheckedListBox>("clbCategory");
                ListBox definitions = form.Find<ListBox>("lbDefinitions");
                // Categories are listed in model order, and the definitions list holds the shared
                // parameter bound so far.
                Assert.Equal(new[] { "门", "窗", "墙" }, categories.Items.Cast<string>());
                Assert.Equal(new[] { "编码" }, definitions.Items.Cast<string>());
                // Ticks 门 and 墙 (indexes 0 and 2) and leaves 窗 unticked.
                categories.SetItemChecked(0, true);
                categories.SetItemChecked(2, true);
                form.Find<TextBox>("tbName").Text = "防火分区";
                Button create = form.Find<Button>("btnCreate");
                // With no shared file, the click adds nothing to the list and the form stays open.
                create.PerformClick();
                Assert.Equal(new[] { "编码" }, definitions.Items.Cast<string>());
                Assert.True(form.Visible);
                // With the file set again, the same click adds 防火分区 to the list.
                data.Application.Application.SharedParametersFilename = sharedFile;
                create.PerformClick();
                Assert.Equal(new[] { "编码", "防火分区" }, definitions.Items.Cast<string>());
            });
            Assert.Equal(Result.Succeeded, result);
            // Only the ticked categories got the parameter; C1 keeps just 编码.
            Assert.NotNull(data.Named("M1").LookupParameter("防火分区"));
            Assert.NotNull(data.Named("W1").LookupParameter("防火分区"));
            Assert.Null(data.Named("C1").LookupParameter("防火分区"));
        }

        [Fact]
        public void CreatShareParamAgainReusesTheDefinitionAndAddsTheCategory()
        {
            ExternalCommandData data = Model.Open("FamilyInstance|门|M1|", "FamilyInstance|窗|C1|");
            data.Application.Application.SharedParametersFilename = Model.TempFile(".txt");
            // The first binding, to the door category, creates the definition; the window does not
            // have 编码 yet.
            Assert.True(Bind(data, "编码", Categories(data, "M1")));
            Assert.Null(data.Named("C1").LookupParameter("编码"));
            // Binding the same name to the window category also returns true.
            Assert.True(Bind(data, "编码", Categories(data, "C1")));

            // There is still a single shared definition, the same object as in group DB of the
            // file, and its instance binding covers both categories.
            Definition definition = DataStoreUtil.GetShareParameter(data.Doc()).Single();
            Assert.Same(definition, data.Application.Application.OpenSharedParameterFile().Groups["DB"].Definitions["编码"]);
            Assert.True(((InstanceBinding)data.Doc().ParameterBindings[definition]).Categories.Contains(data.Named("M1").Category));
            Assert.Same(definition, data.Named("C1").LookupParameter("编码").Definition);
        }

        [Fact]
        public void CreatShareParamWithoutCategoriesIsFalseAndWithoutFileRethrows()
        {
            ExternalCommandData data = Model.Open("FamilyInstance|门|M1|");
            // Null categories return false without throwing.
            Assert.False(Bind(data, "编码", null));
            // Without a shared parameter file, the NullReferenceException reaches the caller, and
            // the document is left with no shared parameter.
            Assert.Throws<NullReferenceException>(() => Bind(data, "编码", Categories(data, "M1")));
            Assert.Empty(DataStoreUtil.GetShareParameter(data.Doc()));
        }

        [Fact]
        public void SaveWritesChangedStringValuesOnly()
        {
            // W1 is a wall rather than a family instance and does not appear in the instance list.
            ExternalCommandData data = Model.Open("FamilyInstance|门|M1||类型=单扇门|宽度=900", "FamilyInstance|门|M2||类型=双扇门|宽度=1200", "HostObject|墙|W1||类型=常规");
            Result result = Model.RunWithForm<FormFamilyParameter>(data, "UIButtonDemo.FamilyParameterManage", form =>
            {
                ListBox instances = form.Find<ListBox>("lbInstances");
                DataGridView grid = form.Find<DataGridView>("dgvParameter");
                Func<string[]> shown = () => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
                Assert.Equal(new[] { "M1", "M2" }, instances.Items.Cast<string>());
                // Selecting M2 fills the grid with its parameters in model order.
                instances.SelectedIndex = 1;
                Assert.Equal(new[] { "类型=双扇门", "宽度=1200" }, shown());
                grid.Rows[0].Cells[1].Value = "防火门";
                grid.Rows[1].Cells[1].Value = "1500";
                // Saving writes 类型, which holds a string. 宽度 has no string value, so it is not
                // written and the grid shows 1200 again after the save.
                form.Find<Button>("btnSave").PerformClick();
                Assert.Equal(new[] { "类型=防火门", "宽度=1200" }, shown());
            });
            Assert.Equal(Result.Succeeded, result);
            // Only the selected M2 changed; M1 keeps 单扇门.
            Assert.Equal("防火门", data.Named("M2").LookupParameter("类型").AsString());
            Assert.Equal("单扇门", data.Named("M1").LookupParameter("类型").AsString());
        }

        [Fact]
        public void RetriveDataFromElementSPGivesEmptyWithoutAStringValue()
        {
            Element door = Model.Open("FamilyInstance|门|M1||类型=单扇门|宽度=900").Named("M1");
            // A string parameter returns its text. 宽度 has no string value and 材质 does not exist,
            // and both give "".
            Assert.Equal("单扇门", DataStoreUtil.RetriveDataFromElementSP(door, "类型"));
            Assert.Equal("", DataStoreUtil.RetriveDataFromElementSP(door, "宽度"));
            Assert.Equal("", DataStoreUtil.RetriveDataFromElementSP(door, "材质"));
        }
    }
}
