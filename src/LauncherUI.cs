using UnityEngine;

namespace JaldeNia
{
    public class LauncherUI : Singleton<LauncherUI>
    {
        public enum Panel
        {
            Login,
            SignUp
        }

        [SerializeField] private GameObject m_loginPanel;
        [SerializeField] private GameObject m_signUpPanel;

        public void ShowPanel(Panel panel)
        {
            m_loginPanel.SetActive(panel == Panel.Login);
            m_signUpPanel.SetActive(panel == Panel.SignUp);
        }
    }
}
