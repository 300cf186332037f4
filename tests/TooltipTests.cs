/*
 * Tests the tooltip shown over launcher UI elements. After Boot it reads the tooltip system's
 * static instance, its tooltip and its canvas group through reflection. One test checks the hover
 * delay, the header and content taken from the element, the fade to full alpha and the hide on
 * exit. The other calls the static Show directly to check that an empty header is hidden, long
 * text wraps and the tooltip stays on screen.
 */
using System.Reflection;
using IxroVel;
using JaldeNia.Example;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace JaldeNia.Tests
{
    public class TooltipTests : LauncherTest
    {
        private readonly UITooltip m_tooltip;
        private readonly CanvasGroup m_canvasGroup;

        public TooltipTests()
        {
            Launcher.Boot(ClosedNewsUrl);
            Run(0.1f);
            // s_current is a static field, so GetValue takes null as its target.
            var system = typeof(TooltipSystem).GetField("s_current", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            m_tooltip = Field<UITooltip>(system, "m_tooltip");
            m_canvasGroup = Field<CanvasGroup>(system, "m_canvasGroup");
        }

        [Fact]
        public void Hovering_an_element_shows_its_tooltip_after_half_a_second()
        {
            var form = Field<GameObject>(Singleton<LauncherUI>.Instance, "m_signUpPanel").GetComponent<SignUpUI>();
            var element = Field<Button>(form, "m_continueButton").GetComponent<Tooltip>();

            element.OnPointerEnter(new PointerEventData());
            // Leaving after 0.3 s, before the half-second delay, must cancel the show even after
            // another full second.
            Run(0.3f);
            element.OnPointerExit(new PointerEventData());
            Run(1);
            Assert.False(m_tooltip.gameObject.activeSelf);

            element.OnPointerEnter(new PointerEventData());
            // 0.4 s is still under the delay; 0.2 s more passes it, and 0.3 s after that the
            // canvas group must have reached alpha 1.
            Run(0.4f);
            Assert.False(m_tooltip.gameObject.activeSelf);
            Run(0.2f);
            Assert.True(m_tooltip.gameObject.activeSelf);
            Assert.Equal("Sign up", Field<TextMeshProUGUI>(m_tooltip, "m_headerField").text);
            Assert.Equal("Creates your account.", Field<TextMeshProUGUI>(m_tooltip, "m_contentField").text);
            Run(0.3f);
            Assert.Equal(1, m_canvasGroup.alpha);

            element.OnPointerExit(new PointerEventData());
            // Exit hides the tooltip and resets alpha to 0 at once, without running a frame.
            Assert.False(m_tooltip.gameObject.activeSelf);
            Assert.Equal(0, m_canvasGroup.alpha);
        }

        [Fact]
        public void The_tooltip_hides_an_empty_header_wraps_long_text_and_stays_on_screen()
        {
            var header = Field<TextMeshProUGUI>(m_tooltip, "m_headerField");
            var layout = Field<LayoutElement>(m_tooltip, "m_layoutElement");

            TooltipSystem.Show("Short", "Header");
            Run(0.1f);
            Assert.True(header.gameObject.activeSelf);
            // Five characters leave the layout element off, so the short text is not wrapped.
            Assert.False(layout.enabled);

            // 81 characters and no header: the layout element turns on and the header field is
            // hidden.
            TooltipSystem.Show(new string('a', 81));
            // A pointer position far right of and below the screen; the tooltip is expected to
            // stop at (600, -380) instead of following it.
            Input.mousePosition = new Vector3(900, -500, 0);
            Run(0.1f);
            Assert.False(header.gameObject.activeSelf);
            Assert.True(layout.enabled);
            Assert.Equal(new Vector2(600, -380), m_tooltip.transform.anchoredPosition);
        }
    }
}
