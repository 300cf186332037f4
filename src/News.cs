/*
 * Data record for one news item, filled from the JSON fields, plus a Sprite assigned later through
 * SetImage. ToString joins the six text fields one per line and leaves out the sprite.
 */
using System;
using UnityEngine;

namespace JaldeNia
{
    [Serializable]
    public class News
    {
        public string Date;
        public string Title;
        public string Description;
        public string Content;
        public string Link;
        public string Image;
        public Sprite sprite;

        public void SetImage(Sprite sprite)
        {
            this.sprite = sprite;
        }

        public override string ToString()
        {
            return Date + "\n"
                + Title + "\n"
                + Description + "\n"
                + Content + "\n"
                + Link + "\n"
                + Image;
        }
    }

}
