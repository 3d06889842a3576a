using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace RaltaVik
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components = null;

        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;

        public ProjectInstaller()
        {
            InitializeComponent();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.serviceProcessInstaller1 = new ServiceProcessInstaller();
            this.serviceInstaller1 = new ServiceInstaller();

            // 
            // serviceProcessInstaller1
            // 
            this.serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller1.Password = null;
            this.serviceProcessInstaller1.Username = null;

            // 
            // serviceInstaller1
            // 
            this.serviceInstaller1.Description = "VALRETEC Miner 挖矿服务";
            this.serviceInstaller1.DisplayName = "VALRETEC Miner 挖矿服务";
            this.serviceInstaller1.ServiceName = "RaltaVik";
            this.serviceInstaller1.StartType = ServiceStartMode.Automatic;

            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new System.Configuration.Install.Installer[] {
                this.serviceProcessInstaller1,
                this.serviceInstaller1});

        }
    }
}
