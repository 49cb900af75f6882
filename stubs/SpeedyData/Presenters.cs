// Stand-in for the presenter and view contracts of the unpublished SpeedyMVP framework
// (SpeedyMVP.Infrastructure.Presenters and .Views), written from their callers in this project.
using System;
using System.Reflection;

namespace SpeedyMVP.Infrastructure.Presenters
{
    /// <summary>
    /// Marks a presenter.
    /// </summary>
    public interface IPresenter
    {
    }

    /// <summary>
    /// Base of the presenters: keeps the view and the model that CreateModel makes when the
    /// presenter is constructed, and hands the view's ViewPrepared event, where the view has one,
    /// to m_view_ViewPrepared.
    /// </summary>
    public abstract class PresenterBase<TView, TModel> : IPresenter
    {
        protected TView m_view;
        protected TModel m_model;

        protected PresenterBase(TView view)
        {
            m_view = view;
            m_model = CreateModel();
            EventInfo prepared = view == null ? null : view.GetType().GetEvent("ViewPrepared");
            if (prepared != null && prepared.EventHandlerType == typeof(EventHandler))
            {
                prepared.AddEventHandler(view, new EventHandler(m_view_ViewPrepared));
            }
        }

        protected abstract TModel CreateModel();

        protected virtual void m_view_ViewPrepared(object sender, EventArgs e)
        {
        }
    }
}

namespace SpeedyMVP.Infrastructure.Views
{
    /// <summary>
    /// Marks a view.
    /// </summary>
    public interface IView
    {
    }

    /// <summary>
    /// Marks a view served by a presenter of type TPresenter.
    /// </summary>
    public interface IView<TPresenter> : IView
    {
    }
}
