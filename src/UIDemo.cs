/*
 * Registers a Revit add-in's ribbon UI when Revit loads it. OnStartup creates one tab, then five
 * panels under it, then eight large push buttons, each bound by full class name to a command class
 * in this same assembly. OnShutdown does nothing. Revit calls both methods itself, so each
 * button's command class runs only when a user clicks that button. Every button follows one
 * recipe: build PushButtonData, add it to a panel with AddItem, then set its large icon from a
 * packed resource and its tooltip.
 */
using System;
using System.Data.OracleClient;
using System.Windows.Media.Imaging;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace UIButtonDemo
{
    [Transaction(TransactionMode.Manual)]
    class UIDemo : IExternalApplication
    {
        /// <summary>
        /// Returns success without cleanup, since the class keeps no fields or other state to
        /// release.
        /// </summary>
        public Result OnShutdown(UIControlledApplication application)
        {
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            string tabName = "2020模型信息管理";
            // The tab must exist before any panel is made, because CreateRibbonPanel finds its tab
            // by this exact name string.
            application.CreateRibbonTab(tabName);
            string panelName1 = "扩展参数";

            RibbonPanel buttonDemoPanel = application.CreateRibbonPanel(tabName, panelName1);
            // The running assembly's own file path is given to every button, so Revit loads each
            // command class from this same DLL. Each className must therefore be a
            // namespace-qualified type name found in it.
            string Path = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string className = "UIButtonDemo.ShareParameterManage";
            // The arguments are internal name, visible label, assembly path and command class.
            // Every button gets a different internal name, each prefixed with InnerName.
            PushButtonData buttonData = new PushButtonData("InnerName共享参数管理", "共享参数管理", Path, className);
            //显示格式是buttonDemoPanel.AddItem 是因为AddItem方法返回的RibbonItem，需要啊转换成 PushButton

            //1.图标选择和显示
            PushButton button = buttonDemoPanel.AddItem(buttonData) as PushButton;
            // The pack URI reads the icon from the pic folder, compiled as a resource into the
            // UIButtonDemo assembly, so the image file need not exist on disk at run time.
            button.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/工具.png"));
            //2.为按钮加上注释                    
            button.ToolTip = "共享参数管理";

            //族参数管理按钮

            
            string className2 = "UIButtonDemo.FamilyParameterManage";
            PushButtonData buttonData2 = new PushButtonData("InnerName族参数管理", "族参数管理", Path, className2);
            PushButton button2 = buttonDemoPanel.AddItem(buttonData2) as PushButton;
            // Reuses the same icon resource as the first button.
            button2.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/工具.png"));
            button2.ToolTip = "族参数管理";

            //在第1个panel的按钮后插入一个分隔符
            buttonDemoPanel.AddSeparator();


            // Each further panel is a separate group on the same tab, placed in the order the
            // panels are created.
            RibbonPanel buttonDemoPanel2 = application.CreateRibbonPanel(tabName, "模型筛选");
            string className3 = "UIButtonDemo.date3";
            PushButtonData buttonData3 = new PushButtonData("InnerName模型筛选", "模型筛选", Path, className3);
            PushButton button3 = buttonDemoPanel2.AddItem(buttonData3) as PushButton;
            button3.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/模型筛选.png"));
            button3.ToolTip = "筛选模型信息";

            // 编码映射用到的
            RibbonPanel buttonDemoPanel3 = application.CreateRibbonPanel(tabName, "编码映射");
            string className4 = "UIButtonDemo.date4";
            PushButtonData buttonData4 = new PushButtonData("InnerName编码映射", "编码映射", Path, className4);
            PushButton button4 = buttonDemoPanel3.AddItem(buttonData4) as PushButton;
            button4.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/编码映射.png"));
            button4.ToolTip = "模型编码映射";

            //信息录入准备
            RibbonPanel buttonDemoPanel4 = application.CreateRibbonPanel(tabName, "扩展信息");
            // This panel takes three buttons, shown in the order of their AddItem calls.
            string className5 = "UIButtonDemo.date5";
            PushButtonData buttonData5 = new PushButtonData("InnerName信息单独导入", "信息单独导入", Path, className5);
            PushButton button5 = buttonDemoPanel4.AddItem(buttonData5) as PushButton;
            button5.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/信息导入.png"));
            button5.ToolTip = "信息单独导入";

            string className6 = "UIButtonDemo.date6";
            PushButtonData buttonData6 = new PushButtonData("InnerName信息批量导入", "信息批量导入", Path, className6);
            PushButton button6 = buttonDemoPanel4.AddItem(buttonData6) as PushButton;
            button6.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/信息导入.png"));
            button6.ToolTip = "信息批量导入";

            string className7 = "UIButtonDemo.date7";
            PushButtonData buttonData7 = new PushButtonData("InnerName信息浏览", "信息浏览", Path, className7);
            PushButton button7 = buttonDemoPanel4.AddItem(buttonData7) as PushButton;
            button7.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/信息浏览.png"));
            button7.ToolTip = "模型信息浏览";

            RibbonPanel buttonDemoPanel5 = application.CreateRibbonPanel(tabName, "房间信息");
            string className8 = "UIButtonDemo.date8";
            PushButtonData buttonData8 = new PushButtonData("InnerName房间统计", "房间统计", Path, className8);
            PushButton button8 = buttonDemoPanel5.AddItem(buttonData8) as PushButton;
            button8.LargeImage = new BitmapImage(new Uri(@"pack://application:,,,/UIButtonDemo;component/pic/房间统计.png"));
            button8.ToolTip = "房间信息统计";

            // Succeeded tells Revit the add-in started; the tab, panels and buttons built above
            // remain for the session.
            return Result.Succeeded;
        }


    }
}
