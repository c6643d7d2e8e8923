/*
 * Drives the main page: it binds the page to the shared view model, loads the view model's items
 * the first time the page appears, and answers button taps by writing a fixed French phrase into a
 * result text block. Three click handlers each serve one group of buttons and one text block
 * (txtResult, txtResult1, txtResult2), choosing the phrase by the tapped button's Name. Tapping
 * the email text opens the phone's compose screen prefilled with a feedback message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace FrenchHelper
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            // Loads the page markup, which creates the named text blocks that the click handlers
            // write to.
            InitializeComponent();

            // 将页面的 DataContext 设置为 ViewModel 的数据源
            DataContext = App.ViewModel;

            // 为 ViewModel 项加载数据
            this.Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        // 为 ViewModel 加载数据
        // (使用演示数据，这样用户界面不为空)
        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The flag is shared with App's activation handler, so whichever runs first loads the
            // data and the other skips it.
            if (!App.ViewModel.IsDataLoaded)
            {
                App.ViewModel.LoadData();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The phrase depends only on the sender's Name; a sender that is not a Button is
            // ignored.
            var btn = sender as Button;
            if (btn != null)
            {
                // Names are matched exactly and case-sensitively; a name with no case, such as a
                // button renamed in markup, falls through and leaves the current text unchanged.
                // For example, tapping but53 sets txtResult to Au revoir, replacing any earlier
                // phrase.
                switch (btn.Name)
                {
                    // This handler covers but51 to but66, sixteen names, all writing to txtResult.
                    case "but51":                        
                        txtResult.Text = "Bonjour";
                        break;
                    case "but52":                        
                        txtResult.Text = "Bonsoir";
                        break;
                    case "but53":
                        txtResult.Text = "Au revoir";
                        break;
                    case "but54":
                        txtResult.Text = "C'est super";
                        break;
                    case "but55":
                        txtResult.Text = "Comment vas-tu?";
                        break;
                    case "but56":
                        txtResult.Text = "D'accord";
                        break;
                    case "but57":
                        txtResult.Text = "Merci";
                        break;
                    case "but58":
                        txtResult.Text = "De rien";
                        break;
                    case "but59":
                        txtResult.Text = "Vous parlez chinois";
                        break;
                    case "but60":
                        txtResult.Text = "Qu'est-ce que c'est?";
                        break;
                    case "but61":
                        txtResult.Text = "Comment dit on?";
                        break;
                    case "but62":
                        txtResult.Text = "Tu peut répète s'il te plait?";
                        break;
                    case "but63":
                        txtResult.Text = "Bonne chance";
                        break;
                    case "but64":
                        txtResult.Text = "No t'inquiète pas";
                        break;
                    case "but65":
                        txtResult.Text = "Oui";
                        break;
                    case "but66":
                        txtResult.Text = "Non";
                        break;
                }
            }
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                // Handles but1 to but16 with the same pattern but writes to txtResult1, so phrases
                // from this group never overwrite the first group's result.
                switch (btn.Name)
                {
                    case "but1":
                        txtResult1.Text = "Super la fête";
                        break;
                    case "but2":
                        txtResult1.Text = "Je veux une bière";
                        break;
                    case "but3":
                        txtResult1.Text = "Je veux du vin";
                        break;
                    case "but4":
                        txtResult1.Text = "Santé";
                        break;
                    case "but5":
                        txtResult1.Text = "Tu t'amuses?";
                        break;
                    case "but6":
                        txtResult1.Text = "Je m'amuse bien";
                        break;
                    case "but7":
                        txtResult1.Text = "C'est drôle";
                        break;
                    case "but8":
                        txtResult1.Text = "C'est fou";
                        break;
                    case "but9":
                        txtResult1.Text = "Allons faire la fête!";
                        break;
                    case "but10":
                        txtResult1.Text = "Allons danser";
                        break;
                    case "but11":
                        txtResult1.Text = "Allons jouer";
                        break;
                    case "but12":
                        txtResult1.Text = "Tu es vraiment sympa";
                        break;
                    case "but13":
                        txtResult1.Text = "Tu es très jolie";
                        break;
                    case "but14":
                        txtResult1.Text = "J'aime vraiment les gens d'ici";
                        break;
                    case "but15":
                        txtResult1.Text = "Je meurs de faim";
                        break;
                    case "but16":
                        txtResult1.Text = "Non appétit";
                        break;
                }
            }
        }

        private void Button3_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                // Covers but19 to but32, fourteen names, writing only to txtResult2.
                switch (btn.Name)
                {
                    case "but19":
                        txtResult2.Text = "On m'a volé mon portefeuille";
                        break;
                    case "but20":
                        txtResult2.Text = "Applelz la police";
                        break;
                    case "but21":
                        txtResult2.Text = "On a eu un accident";
                        break;
                    case "but22":
                        txtResult2.Text = "Applelr un médecin";
                        break;
                    case "but23":
                        txtResult2.Text = "Où est l'hôpital??";
                        break;
                    case "but24":
                        txtResult2.Text = "Je suis malade";
                        break;
                    case "but25":
                        txtResult2.Text = "J'ai mal là";
                        break;
                    case "but26":
                        txtResult2.Text = "C'est cassé";
                        break;
                    case "but27":
                        txtResult2.Text = "J'ai besoin d'aide";
                        break;
                    case "but28":
                        txtResult2.Text = "Je no parle pas chinois";
                        break;
                    case "but29":
                        txtResult2.Text = "Je parle chinois";
                        break;
                    case "but30":
                        txtResult2.Text = "Vous êtes mon sauveur";
                        break;
                    case "but31":
                        txtResult2.Text = "Au secours!";
                        break;
                    case "but32":
                        txtResult2.Text = "Au feu!";
                        break;
                }
            }
        }

        private void txtemail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new compose task is built on each tap; Show hands it to the phone's email app,
            // where the user can still edit, send or cancel the message.
            EmailComposeTask email = new EmailComposeTask();
            email.To = "feedback@mail.example";
            email.Body = "我正在使用法语助手，我有一些建议。";
            email.Subject = "法语助手 反馈邮件";            
            email.Show();
        }
    }
}
