using System;
using System.Collections.Generic;

namespace VALVIVIO.IPA.Application.Notifications
{
    partial class notification_application_nom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(notification_application_nom));
            this.notification_bulle_titre = new System.Windows.Forms.NotifyIcon(this.components);
            this.menuContextuel = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contextuel_lancer_application = new System.Windows.Forms.ToolStripMenuItem();
            this.contextuel_notifications = new System.Windows.Forms.ToolStripMenuItem();
            this.contextuel_notif_afficher_oui = new System.Windows.Forms.ToolStripMenuItem();
            this.contextuel_notif_afficher_non = new System.Windows.Forms.ToolStripMenuItem();
            this.contextuel_quitter = new System.Windows.Forms.ToolStripMenuItem();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuContextuel.SuspendLayout();
            this.SuspendLayout();
            // 
            // notification_bulle_titre
            // 
            resources.ApplyResources(this.notification_bulle_titre, "notification_bulle_titre");
            this.notification_bulle_titre.Text = Label.notification_bulle_titre;
            this.notification_bulle_titre.ContextMenuStrip = this.menuContextuel;
            this.notification_bulle_titre.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.LancerIllustration);
            // 
            // menuContextuel
            // 
            resources.ApplyResources(this.menuContextuel, "menuContextuel");
            this.menuContextuel.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuContextuel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextuel_lancer_application,
            this.contextuel_notifications,
            this.contextuel_quitter});
            this.menuContextuel.Name = "menuContextuel";
            // 
            // contextuel_lancer_application
            // 
            this.contextuel_lancer_application.Text = Label.contextuel_lancer_application;
            this.contextuel_lancer_application.Name = "contextuel_lancer_application";
            this.contextuel_lancer_application.Click += new System.EventHandler(this.menuIllustration_Click);
            // 
            // contextuel_notifications
            // 
            this.contextuel_notifications.Text = Label.contextuel_notifications_Text;
            this.contextuel_notifications.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextuel_notif_afficher_oui,
            this.contextuel_notif_afficher_non});
            this.contextuel_notifications.Name = "contextuel_notifications";
            // 
            // contextuel_notif_afficher_oui
            // 
            this.contextuel_notif_afficher_oui.Text = Label.contextuel_notif_afficher_oui_Text;
            this.contextuel_notif_afficher_oui.Checked = true;
            this.contextuel_notif_afficher_oui.CheckState = System.Windows.Forms.CheckState.Checked;
            this.contextuel_notif_afficher_oui.Name = "contextuel_notif_afficher_oui";
            this.contextuel_notif_afficher_oui.Click += new System.EventHandler(this.afficherToolStripMenuItem_Click);
            // 
            // contextuel_notif_afficher_non
            // 
            this.contextuel_notif_afficher_non.Text = Label.contextuel_notif_afficher_non_Text;
            this.contextuel_notif_afficher_non.Name = "contextuel_notif_afficher_non";            
            this.contextuel_notif_afficher_non.Click += new System.EventHandler(this.afficherToolStripMenuItem_Click);
            // 
            // contextuel_quitter
            // 
            this.contextuel_quitter.Text = Label.contextuel_quitter_Text;
            this.contextuel_quitter.Name = "contextuel_quitter";
            this.contextuel_quitter.Click += new System.EventHandler(this.QuitterApplication);
            // 
            // notification_application_nom
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.MaximizeBox = false;
            this.Name = "notification_application_nom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.menuContextuel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.NotifyIcon notification_bulle_titre;
        private System.Windows.Forms.ContextMenuStrip menuContextuel;
        private System.Windows.Forms.ToolStripMenuItem contextuel_lancer_application;
        private System.Windows.Forms.ToolStripMenuItem contextuel_notifications;
        private System.Windows.Forms.ToolStripMenuItem contextuel_notif_afficher_oui;
        private System.Windows.Forms.ToolStripMenuItem contextuel_notif_afficher_non;
        private System.Windows.Forms.ToolStripMenuItem contextuel_quitter;
        private System.Windows.Forms.Timer timer1;
    }
}
