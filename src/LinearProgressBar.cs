/*
 * Progress bar component that sets a foreground sprite's width to a fraction of the background
 * sprite's width, which it reads at Awake. It can also hide the foreground when the computed width
 * falls below MinWidth.
 */
using UnityEngine;

public class LinearProgressBar : MonoBehaviour, IProgressBar
    {
        public DravonexSprite Background;
        public DravonexSprite Foreground;
        public int MinWidth;
        public bool DisableZeroWidth = false;

        private int maxWidth;
        
        private void Awake()
        {
            this.maxWidth = this.Background.Width;        
        }

        public void SetValue(float value)
        {
            // The value is clamped to 0..1 and the product is truncated. For example, maxWidth 200
            // and value 0.35 give 70, and value 1.4 gives 200.
            int width = (int) (this.maxWidth * this.convertValue(value));
            this.Foreground.Width = this.convertWidth(width);
            if(this.DisableZeroWidth)
            {
              // The zero-width test uses the width before MinWidth is applied, so the sprite can
              // be hidden even though its Width was raised to MinWidth.
              this.Foreground.SetActive(!this.isZeroWidth(width));  
            }
        }

        private float convertValue(float val)
        {
            if (val < 0)
            {
                return 0;
            }
            return val > 1 ? 1 : val;
        }

        private int convertWidth(int width)
        {
            if (width < this.MinWidth)
                width = this.MinWidth;
            if (width > this.maxWidth)
                width = this.MinWidth;
            return width;
        }

        private bool isZeroWidth(int width)
        {
            return width < this.MinWidth;
        }
    }
